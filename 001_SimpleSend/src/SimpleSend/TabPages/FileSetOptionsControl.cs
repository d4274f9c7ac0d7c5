/*
 * Shows a CFileSetOptions object as a set of WinForms controls and writes edits back to it.
 * SetOptions copies each option into a control and then refreshes which controls are enabled;
 * UpdateOptions copies the controls back into the same object and clears the dirty flag. Every
 * edit handler calls MarkDirty, and StateChanged is raised only when the dirty flag actually
 * flips. VerifyOptions checks only the text boxes that are currently enabled, so its result
 * depends on the checkbox-driven enable states set by the two Set...ControlsState helpers.
 */
#region Using Directives
using System;
using System.Windows.Forms;

using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleSend.Utils;
#endregion

namespace SimpleSend.TabPages
{
	/// <summary>
	/// Options page for file-set settings, following the same IOptionsControl and IDirty pattern as
	/// the other option pages.
	/// </summary>
	public class FileSetOptionsControl : UserControl, IOptionsControl, IDirty, ILocalizableForm
	{
		#region Constructor
		public FileSetOptionsControl() : base()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the localized strings replace the designer
			// placeholder texts; the attribute and stop-file boxes are not touched here and keep
			// their designer text.
			Localize();
		}

		/// <summary>
		/// Sets the states of the controls on the FileSet Index Options tab.
		/// </summary>
		private void SetIndexFileControlsState()
		{
			this.txtIndexFileName.Enabled = chbLoadFiles.Checked;
			this.btnBrowseIndexFile.Enabled = chbLoadFiles.Checked;
			this.chbAddPathPrefix.Enabled = chbLoadFiles.Checked;
			this.lbIndexFileName.Enabled = chbLoadFiles.Checked;

			// The prefix fields need both boxes ticked, e.g. load on and prefix off leaves the
			// index-file box enabled but the prefix path disabled.
			this.lbPathPrefix.Enabled = (chbAddPathPrefix.Checked && chbLoadFiles.Checked);
			this.txtRelativePathPrefix.Enabled = (chbAddPathPrefix.Checked && chbLoadFiles.Checked);
			this.btnBrowseRelativePathPrefix.Enabled = (chbAddPathPrefix.Checked && chbLoadFiles.Checked);
		}

		/// <summary>
		/// Sets the states of the controls on the FileSet Clean Up tab.
		/// </summary>
		private void SetCleanupControlsState()
		{
			this.lbDestiantionFolder.Enabled = chbMoveFiles.Checked;
			this.txtDestinationFolder.Enabled = chbMoveFiles.Checked;
			this.btnBrowseDestinationDir.Enabled = chbMoveFiles.Checked;
			// Remove-all is available only when moving is off.
			this.chbRemoveAllFiles.Enabled = !chbMoveFiles.Checked;
		}
		#endregion

		#region Public Interface
		#region IOptionsControl Implementation

		/// <summary>
		/// Raise an event to notify that one of the state object may has been changed
		/// </summary>
		public event StateChangedHandler StateChanged;

		/// <summary>
		/// Sets control's options object.
		/// </summary>
		/// <param name="obj">CFileSetOptions object.</param>
		public void SetOptions(COptionsObject obj)
		{
			// save current state
			bool oldState = m_isDirty;

			// A non-CFileSetOptions argument makes this cast throw, and a null one fails on the
			// next line.
			options = (CFileSetOptions)obj;

			// Setting these controls fires their CheckedChanged/TextChanged handlers, which mark
			// the control dirty; that is why the flag was saved first.
			txtIndexFileName.Text = options.IndexFileName;
			chbLoadFiles.Checked = options.LoadFilesFromIndex;
			chbMoveFiles.Checked = options.MoveFiles;
			txtDestinationFolder.Text = options.MovePath;
			txtRelativePathPrefix.Text = options.Prefix;
			chbAddPathPrefix.Checked = options.PrefixFileNames;
			chbRemoveAllFiles.Checked = options.RemoveFiles;
            cbHiddenFiles.Checked = options.IncludeHidden;
            cbSystemFiles.Checked = options.IncludeSystem;
            cbUseStopFiles.Checked = options.UseStopFiles;
			SetIndexFileControlsState();
			SetCleanupControlsState();

			// restore state, telling listeners if the loading changed it
			SetDirtyFlagState(oldState);
		}

		/// <summary>
		/// Sets the control's business object.
		/// This object is used as information source during object verification.
		/// </summary>
		/// <param name="bizObj">CBusinessObject object.</param>
		public void SetBusinessObject(CBusinessObject bizObj)
		{
			// for this control nothing need to be done here currently
		}

		/// <summary>
		/// Updates options with data from other objects. 
		/// This operation does not update states of other business objects.
		/// </summary>
		public void UpdateOptions()
		{
			// Writes into the object given to SetOptions, so SetOptions must have been called
			// first.
			options.IndexFileName = txtIndexFileName.Text;
			options.LoadFilesFromIndex = chbLoadFiles.Checked;
			options.MoveFiles = chbMoveFiles.Checked;
			options.MovePath = txtDestinationFolder.Text;
			options.Prefix = txtRelativePathPrefix.Text;
			options.PrefixFileNames = chbAddPathPrefix.Checked;
			options.RemoveFiles = chbRemoveAllFiles.Checked;
            options.IncludeHidden = this.cbHiddenFiles.Checked;
            options.IncludeSystem = this.cbSystemFiles.Checked;
            options.UseStopFiles = this.cbUseStopFiles.Checked;

			// clear dirty flag
			ResetDirty();
		}

		/// <summary>
		/// Verify data in the business object. If the object contains inconsistant data,
		/// the ApplicationException is thrown with detailed error information as its message.
		/// </summary>
		public void VerifyOptions()
		{
			// A path is required only while its box is enabled. For example, with load ticked and
			// prefix unticked, an empty index file name throws, but an empty prefix is ignored.
			if (txtIndexFileName.Enabled)
			{
                if (string.IsNullOrEmpty( txtIndexFileName.Text ))
                {
				    throw new ApplicationException(Localizer.GetString("FileSetOptionsControl_SelectIndexFile"));
                }
			}

			if (txtRelativePathPrefix.Enabled)
			{
                if (string.IsNullOrEmpty( txtRelativePathPrefix.Text ))
				{
					throw new ApplicationException(Localizer.GetString("FileSetOptionsControl_SelectRelativePathPrefix"));
				}
                else if (!PathUtils.IsValidPath( txtRelativePathPrefix.Text ))
				{
					throw new ApplicationException(Localizer.GetString("FileSetOptionsControl_EnteredRelativePathIsNotValid"));
				}
			}

			if (txtDestinationFolder.Enabled)
			{
                if (string.IsNullOrEmpty( txtDestinationFolder.Text ))
                {
				    throw new ApplicationException(Localizer.GetString("FileSetOptionsControl_SelectDestinationFolder"));
                }
				else if (!PathUtils.IsValidPath( txtDestinationFolder.Text ))
				{
					throw new ApplicationException(Localizer.GetString("FileSetOptionsControl_EnteredDestinationFolderIsNotValid"));
				}
			}
		}

		/// <summary>
		/// Shared TextChanged/CheckedChanged handler for controls whose change only needs to mark
		/// the page dirty.
		/// </summary>
		private void MarkDirtyHandler(object sender, EventArgs e)
		{
			MarkDirty();
		}

		/// <summary>
		/// Also wired to chbAddPathPrefix, so toggling either box marks the page dirty and
		/// recomputes the index-section enable states.
		/// </summary>
		private void chbLoadFiles_CheckedChanged(object sender, EventArgs e)
		{
			MarkDirty();
			SetIndexFileControlsState();
		}

		private void chbMoveFiles_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors move into remove-all, which also fires that box's dirty handler.
			chbRemoveAllFiles.Checked = chbMoveFiles.Checked;
			MarkDirty();
			SetCleanupControlsState();
		}

		private void BrowseDestinationDirClick(object sender, EventArgs e)
		{
			using (FolderBrowserDialog openDlg = new FolderBrowserDialog())
			{
				openDlg.Description = Localizer.GetString("FileSetOptoins_FolderToMoveFiles");

				// Only OK updates the text box, and the resulting TextChanged marks the page
				// dirty; cancelling leaves everything unchanged.
				if (openDlg.ShowDialog() == DialogResult.OK)
				{
					txtDestinationFolder.Text = openDlg.SelectedPath;
				}
			}
		}

		private void btnBrowseIndexFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openDlg = new OpenFileDialog())
			{
				// Two filter entries, index files (*.idx) first, so that one is selected by
				// default, then all files.
				openDlg.Filter = $"{Localizer.GetString("FileSetControl_IndexFiles")} (*.idx)|*.idx|{Localizer.GetString("MainForm_AllFiles")} (*.*)|*.*";
				// Puts the process's current directory back after the dialog closes.
				openDlg.RestoreDirectory = true;

				if (openDlg.ShowDialog() == DialogResult.OK)
				{
					txtIndexFileName.Text = openDlg.FileName;
				}
			}
		}

		private void btnBrowseRelativePathPrefix_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog openDlg = new FolderBrowserDialog())
			{
				openDlg.Description = Localizer.GetString("FileSetControl_SelectPrefixFolder");

				if (openDlg.ShowDialog() == DialogResult.OK)
				{
					txtRelativePathPrefix.Text = openDlg.SelectedPath;
				}
			}
		}
		#endregion

		#region ILocalizableForm Members
		public void Localize()
		{
			gbFilesFromIndex.Text = Localizer.GetString("FileSetOptionsControl_FilesIndexInformation");
			lbPathPrefix.Text = Localizer.GetString("FileSetOptionsControl_RelativePathPrefix");
			chbAddPathPrefix.Text = Localizer.GetString("FileSetOptionsControl_AddFilePrefix");
			lbIndexFileName.Text = Localizer.GetString("FileSetOptionsControl_IndexFilename");
			chbLoadFiles.Text = Localizer.GetString("FileSetOptionsControl_LoadFiles");
			gbCleanUp.Text = Localizer.GetString("FileSetOptionsControl_CleanUp");
			lbDestiantionFolder.Text = Localizer.GetString("FileSetOptionsControl_DestinationFolder");
			chbMoveFiles.Text = Localizer.GetString("FileSetOptionsControl_MoveFiles");
			chbRemoveAllFiles.Text = Localizer.GetString("FileSetOptionsControl_RemoveAllFiles");
			btnBrowseIndexFile.Text = Localizer.GetString("FileSetOptionsControl_Browse1");
			btnBrowseRelativePathPrefix.Text = Localizer.GetString("FileSetOptionsControl_Browse2");
			btnBrowseDestinationDir.Text = Localizer.GetString("FileSetOptionsControl_Browse3");
		}
		#endregion

		#region IDirty Members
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
		/// Central setter behind MarkDirty, ResetDirty and SetOptions. The event fires on
		/// transitions only: false→true raises it once, and further MarkDirty calls while already
		/// dirty raise nothing.
		/// </summary>
		private void SetDirtyFlagState(bool isDirty)
		{
			bool oldState = m_isDirty;

			m_isDirty = isDirty;

			if (oldState != m_isDirty)
				OnStateChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Notify event handler that the state has changed. Derived classes should 
		/// override this methods and call base(sender) as the last statement.
		/// </summary>
		/// <param name="e">An EventArgs object that contains the event data.</param>
		protected virtual void OnStateChanged(EventArgs e)
		{
			// With no subscribers the event delegate is null, so it is checked before invoking.
			if (StateChanged != null)
				StateChanged(this, e);
		}
		#endregion
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on the explicit Dispose path; the base class is
			// called in both cases.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Local Data
		/// <summary>
		/// Set by SetOptions and written by UpdateOptions; it holds the caller's object, not a
		/// copy.
		/// </summary>
		private CFileSetOptions options;
		/// <summary>
		/// Backing flag for IsDirty; change it only through SetDirtyFlagState so StateChanged stays
		/// in step.
		/// </summary>
		private bool m_isDirty;
		private System.ComponentModel.IContainer components;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.gbFilesFromIndex = new System.Windows.Forms.GroupBox();
            this.btnBrowseRelativePathPrefix = new System.Windows.Forms.Button();
            this.txtRelativePathPrefix = new System.Windows.Forms.TextBox();
            this.btnBrowseIndexFile = new System.Windows.Forms.Button();
            this.txtIndexFileName = new System.Windows.Forms.TextBox();
            this.lbPathPrefix = new System.Windows.Forms.Label();
            this.chbAddPathPrefix = new System.Windows.Forms.CheckBox();
            this.lbIndexFileName = new System.Windows.Forms.Label();
            this.chbLoadFiles = new System.Windows.Forms.CheckBox();
            this.gbCleanUp = new System.Windows.Forms.GroupBox();
            this.btnBrowseDestinationDir = new System.Windows.Forms.Button();
            this.txtDestinationFolder = new System.Windows.Forms.TextBox();
            this.lbDestiantionFolder = new System.Windows.Forms.Label();
            this.chbMoveFiles = new System.Windows.Forms.CheckBox();
            this.chbRemoveAllFiles = new System.Windows.Forms.CheckBox();
            this.gbFileAttributes = new System.Windows.Forms.GroupBox();
            this.cbSystemFiles = new System.Windows.Forms.CheckBox();
            this.cbHiddenFiles = new System.Windows.Forms.CheckBox();
            this.gbStopFiles = new System.Windows.Forms.GroupBox();
            this.cbUseStopFiles = new System.Windows.Forms.CheckBox();
            this.gbFilesFromIndex.SuspendLayout();
            this.gbCleanUp.SuspendLayout();
            this.gbFileAttributes.SuspendLayout();
            this.gbStopFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilesFromIndex
            // 
            this.gbFilesFromIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFilesFromIndex.Controls.Add(this.btnBrowseRelativePathPrefix);
            this.gbFilesFromIndex.Controls.Add(this.txtRelativePathPrefix);
            this.gbFilesFromIndex.Controls.Add(this.btnBrowseIndexFile);
            this.gbFilesFromIndex.Controls.Add(this.txtIndexFileName);
            this.gbFilesFromIndex.Controls.Add(this.lbPathPrefix);
            this.gbFilesFromIndex.Controls.Add(this.chbAddPathPrefix);
            this.gbFilesFromIndex.Controls.Add(this.lbIndexFileName);
            this.gbFilesFromIndex.Controls.Add(this.chbLoadFiles);
            this.gbFilesFromIndex.Location = new System.Drawing.Point(12, 12);
            this.gbFilesFromIndex.Name = "gbFilesFromIndex";
            this.gbFilesFromIndex.Padding = new System.Windows.Forms.Padding(6);
            this.gbFilesFromIndex.Size = new System.Drawing.Size(441, 150);
            this.gbFilesFromIndex.TabIndex = 0;
            this.gbFilesFromIndex.TabStop = false;
            this.gbFilesFromIndex.Text = "_Files from Index Information";
            // 
            // btnBrowseRelativePathPrefix
            // 
            this.btnBrowseRelativePathPrefix.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnBrowseRelativePathPrefix.Location = new System.Drawing.Point(372, 118);
            this.btnBrowseRelativePathPrefix.Name = "btnBrowseRelativePathPrefix";
            this.btnBrowseRelativePathPrefix.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseRelativePathPrefix.TabIndex = 7;
            this.btnBrowseRelativePathPrefix.Text = "_...";
            this.btnBrowseRelativePathPrefix.UseVisualStyleBackColor = true;
            this.btnBrowseRelativePathPrefix.Click += new System.EventHandler(this.btnBrowseRelativePathPrefix_Click);
            // 
            // txtRelativePathPrefix
            // 
            this.txtRelativePathPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRelativePathPrefix.Location = new System.Drawing.Point(47, 120);
            this.txtRelativePathPrefix.Name = "txtRelativePathPrefix";
            this.txtRelativePathPrefix.Size = new System.Drawing.Size(319, 20);
            this.txtRelativePathPrefix.TabIndex = 6;
            this.txtRelativePathPrefix.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // btnBrowseIndexFile
            // 
            this.btnBrowseIndexFile.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnBrowseIndexFile.Location = new System.Drawing.Point(372, 56);
            this.btnBrowseIndexFile.Name = "btnBrowseIndexFile";
            this.btnBrowseIndexFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseIndexFile.TabIndex = 3;
            this.btnBrowseIndexFile.Text = "_...";
            this.btnBrowseIndexFile.UseVisualStyleBackColor = true;
            this.btnBrowseIndexFile.Click += new System.EventHandler(this.btnBrowseIndexFile_Click);
            // 
            // txtIndexFileName
            // 
            this.txtIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIndexFileName.Location = new System.Drawing.Point(28, 58);
            this.txtIndexFileName.Name = "txtIndexFileName";
            this.txtIndexFileName.Size = new System.Drawing.Size(338, 20);
            this.txtIndexFileName.TabIndex = 2;
            this.txtIndexFileName.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lbPathPrefix
            // 
            this.lbPathPrefix.AutoSize = true;
            this.lbPathPrefix.Location = new System.Drawing.Point(44, 104);
            this.lbPathPrefix.Name = "lbPathPrefix";
            this.lbPathPrefix.Size = new System.Drawing.Size(107, 13);
            this.lbPathPrefix.TabIndex = 5;
            this.lbPathPrefix.Text = "_Relative path prefix:";
            // 
            // chbAddPathPrefix
            // 
            this.chbAddPathPrefix.AutoSize = true;
            this.chbAddPathPrefix.Location = new System.Drawing.Point(28, 84);
            this.chbAddPathPrefix.Name = "chbAddPathPrefix";
            this.chbAddPathPrefix.Size = new System.Drawing.Size(157, 17);
            this.chbAddPathPrefix.TabIndex = 4;
            this.chbAddPathPrefix.Text = "_Add file prefix to file names";
            this.chbAddPathPrefix.UseVisualStyleBackColor = true;
            this.chbAddPathPrefix.CheckedChanged += new System.EventHandler(this.chbLoadFiles_CheckedChanged);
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
            // chbLoadFiles
            // 
            this.chbLoadFiles.AutoSize = true;
            this.chbLoadFiles.Location = new System.Drawing.Point(9, 22);
            this.chbLoadFiles.Name = "chbLoadFiles";
            this.chbLoadFiles.Size = new System.Drawing.Size(253, 17);
            this.chbLoadFiles.TabIndex = 0;
            this.chbLoadFiles.Text = "_Load files from index information before transfer";
            this.chbLoadFiles.UseVisualStyleBackColor = true;
            this.chbLoadFiles.CheckedChanged += new System.EventHandler(this.chbLoadFiles_CheckedChanged);
            // 
            // gbCleanUp
            // 
            this.gbCleanUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCleanUp.Controls.Add(this.btnBrowseDestinationDir);
            this.gbCleanUp.Controls.Add(this.txtDestinationFolder);
            this.gbCleanUp.Controls.Add(this.lbDestiantionFolder);
            this.gbCleanUp.Controls.Add(this.chbMoveFiles);
            this.gbCleanUp.Controls.Add(this.chbRemoveAllFiles);
            this.gbCleanUp.Location = new System.Drawing.Point(12, 168);
            this.gbCleanUp.Name = "gbCleanUp";
            this.gbCleanUp.Padding = new System.Windows.Forms.Padding(6);
            this.gbCleanUp.Size = new System.Drawing.Size(441, 107);
            this.gbCleanUp.TabIndex = 1;
            this.gbCleanUp.TabStop = false;
            this.gbCleanUp.Text = "_Clean Up";
            // 
            // btnBrowseDestinationDir
            // 
            this.btnBrowseDestinationDir.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnBrowseDestinationDir.Location = new System.Drawing.Point(372, 75);
            this.btnBrowseDestinationDir.Name = "btnBrowseDestinationDir";
            this.btnBrowseDestinationDir.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseDestinationDir.TabIndex = 12;
            this.btnBrowseDestinationDir.Text = "_...";
            this.btnBrowseDestinationDir.UseVisualStyleBackColor = true;
            this.btnBrowseDestinationDir.Click += new System.EventHandler(this.BrowseDestinationDirClick);
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDestinationFolder.Location = new System.Drawing.Point(28, 77);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.Size = new System.Drawing.Size(338, 20);
            this.txtDestinationFolder.TabIndex = 11;
            this.txtDestinationFolder.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lbDestiantionFolder
            // 
            this.lbDestiantionFolder.AutoSize = true;
            this.lbDestiantionFolder.Location = new System.Drawing.Point(25, 61);
            this.lbDestiantionFolder.Name = "lbDestiantionFolder";
            this.lbDestiantionFolder.Size = new System.Drawing.Size(101, 13);
            this.lbDestiantionFolder.TabIndex = 10;
            this.lbDestiantionFolder.Text = "_Destination Folder:";
            // 
            // chbMoveFiles
            // 
            this.chbMoveFiles.AutoSize = true;
            this.chbMoveFiles.Location = new System.Drawing.Point(9, 41);
            this.chbMoveFiles.Name = "chbMoveFiles";
            this.chbMoveFiles.Size = new System.Drawing.Size(312, 17);
            this.chbMoveFiles.TabIndex = 9;
            this.chbMoveFiles.Text = "_Move files to specified folder after transfers have completed";
            this.chbMoveFiles.UseVisualStyleBackColor = true;
            this.chbMoveFiles.CheckedChanged += new System.EventHandler(this.chbMoveFiles_CheckedChanged);
            // 
            // chbRemoveAllFiles
            // 
            this.chbRemoveAllFiles.AutoSize = true;
            this.chbRemoveAllFiles.Location = new System.Drawing.Point(9, 22);
            this.chbRemoveAllFiles.Name = "chbRemoveAllFiles";
            this.chbRemoveAllFiles.Size = new System.Drawing.Size(327, 17);
            this.chbRemoveAllFiles.TabIndex = 8;
            this.chbRemoveAllFiles.Text = "_Remove all files in the file set after all transfers have completed";
            this.chbRemoveAllFiles.UseVisualStyleBackColor = true;
            this.chbRemoveAllFiles.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // gbFileAttributes
            // 
            this.gbFileAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFileAttributes.Controls.Add(this.cbSystemFiles);
            this.gbFileAttributes.Controls.Add(this.cbHiddenFiles);
            this.gbFileAttributes.Location = new System.Drawing.Point(12, 281);
            this.gbFileAttributes.Name = "gbFileAttributes";
            this.gbFileAttributes.Padding = new System.Windows.Forms.Padding(6);
            this.gbFileAttributes.Size = new System.Drawing.Size(441, 59);
            this.gbFileAttributes.TabIndex = 2;
            this.gbFileAttributes.TabStop = false;
            this.gbFileAttributes.Text = "File Attributes";
            // 
            // cbSystemFiles
            // 
            this.cbSystemFiles.AutoSize = true;
            this.cbSystemFiles.Location = new System.Drawing.Point(159, 22);
            this.cbSystemFiles.Name = "cbSystemFiles";
            this.cbSystemFiles.Size = new System.Drawing.Size(122, 17);
            this.cbSystemFiles.TabIndex = 9;
            this.cbSystemFiles.Text = "Include System Files";
            this.cbSystemFiles.UseVisualStyleBackColor = true;
            this.cbSystemFiles.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // cbHiddenFiles
            // 
            this.cbHiddenFiles.AutoSize = true;
            this.cbHiddenFiles.Location = new System.Drawing.Point(9, 22);
            this.cbHiddenFiles.Name = "cbHiddenFiles";
            this.cbHiddenFiles.Size = new System.Drawing.Size(122, 17);
            this.cbHiddenFiles.TabIndex = 8;
            this.cbHiddenFiles.Text = "Include Hidden Files";
            this.cbHiddenFiles.UseVisualStyleBackColor = true;
            this.cbHiddenFiles.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // gbStopFiles
            // 
            this.gbStopFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStopFiles.Controls.Add(this.cbUseStopFiles);
            this.gbStopFiles.Location = new System.Drawing.Point(12, 346);
            this.gbStopFiles.Name = "gbStopFiles";
            this.gbStopFiles.Padding = new System.Windows.Forms.Padding(6);
            this.gbStopFiles.Size = new System.Drawing.Size(441, 59);
            this.gbStopFiles.TabIndex = 10;
            this.gbStopFiles.TabStop = false;
            this.gbStopFiles.Text = "Stop Files";
            // 
            // cbUseStopFiles
            // 
            this.cbUseStopFiles.AutoSize = true;
            this.cbUseStopFiles.Location = new System.Drawing.Point(9, 22);
            this.cbUseStopFiles.Name = "cbUseStopFiles";
            this.cbUseStopFiles.Size = new System.Drawing.Size(194, 17);
            this.cbUseStopFiles.TabIndex = 8;
            this.cbUseStopFiles.Text = "Place stop files in source directories";
            this.cbUseStopFiles.UseVisualStyleBackColor = true;
            this.cbUseStopFiles.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // FileSetOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbStopFiles);
            this.Controls.Add(this.gbFileAttributes);
            this.Controls.Add(this.gbCleanUp);
            this.Controls.Add(this.gbFilesFromIndex);
            this.Name = "FileSetOptionsControl";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(465, 419);
            this.gbFilesFromIndex.ResumeLayout(false);
            this.gbFilesFromIndex.PerformLayout();
            this.gbCleanUp.ResumeLayout(false);
            this.gbCleanUp.PerformLayout();
            this.gbFileAttributes.ResumeLayout(false);
            this.gbFileAttributes.PerformLayout();
            this.gbStopFiles.ResumeLayout(false);
            this.gbStopFiles.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private GroupBox gbFilesFromIndex;
		private TextBox txtRelativePathPrefix;
		private TextBox txtIndexFileName;
		private CheckBox chbAddPathPrefix;
		private Label lbIndexFileName;
		private CheckBox chbLoadFiles;
		private GroupBox gbCleanUp;
		private Button btnBrowseRelativePathPrefix;
		private Button btnBrowseIndexFile;
		private Label lbPathPrefix;
		private Button btnBrowseDestinationDir;
		private TextBox txtDestinationFolder;
		private Label lbDestiantionFolder;
		private CheckBox chbMoveFiles;
		private CheckBox chbRemoveAllFiles;
		private GroupBox gbFileAttributes;
		private CheckBox cbSystemFiles;
		private CheckBox cbHiddenFiles;
        private GroupBox gbStopFiles;
        private CheckBox cbUseStopFiles;
	}
}
