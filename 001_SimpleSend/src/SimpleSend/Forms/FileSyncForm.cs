/*
 * Edits one file sync: the user browses a shell folder tree, which copies a selected directory
 * path into a text box, adds that path to a list of destination folders, and picks file sets for
 * the selected destination in a file-set control. Each folder item carries its file-set names as a
 * List<string> in its Tag. AssociatedObject turns the folder items into a CFileSync and rebuilds
 * them from one, while the sync options ride in the form's own Tag. The dirty state joins a local
 * flag with the flag on those options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SimpleSend.BLL;
using SimpleSend.Controls;
using Simple.FileFunctions;
using SimpleShared.Utils;
using SimpleShared.Utils.Shell;

namespace SimpleSend.Forms
{
	/// <summary>Create or change a file sync for SimpleSend</summary>
	public class FileSyncForm : System.Windows.Forms.Form, SimpleSend.Forms.IComponentForm, ILocalizableForm, IDirty
	{
		/// <summary>
		/// Characters rejected in a folder chosen from the tree; colon and backslash are not in the
		/// set, so drive letters and separators pass.
		/// </summary>
		const string InvalidPathChars = @"?<>*|""";
		/// <summary>
		/// Set by MarkDirty and cleared by ResetDirty; IsDirty also consults the options in Tag.
		/// </summary>
		bool m_isDirty = false;

		#region Methods

		#region Constructor

		public FileSyncForm()
		{
			InitializeComponent();
			
			// Initialize the FolderTreeView
			ftwFileSystem.InitFolderTreeView();
            // Must come after InitializeComponent, which sets Directories to null.
            ctrlFileSet.Directories = lvFolders;

			// Runs after the designer code so the localized texts replace the placeholder texts it
			// sets.
			Localize();
		}

		#endregion

		#region GUI

		#region Local

		#region Event Handlers

		void DirectorySelectedIndexChanged( object sender, EventArgs e )
		{
			// Cleared first, so with no selection, or with a folder whose Tag is null, the
			// file-set pane stays empty.
			this.ctrlFileSet.ListView.Clear();
			if( this.lvFolders.SelectedItems.Count > 0 && this.lvFolders.SelectedItems[0].Tag != null )
			{
				Trace.Assert( this.lvFolders.SelectedItems[0].Tag is List<string> );
				this.ctrlFileSet.CurrentFileSets = (List<string>) this.lvFolders.SelectedItems[0].Tag;
			}
		}


		void AddDirectoryClick( object sender, EventArgs e )
		{
			string folder = this.tbFolder.Text;
			// A folder that does not exist leaves tbFolder empty after a tree selection, so it
			// lands here.
			if (folder == string.Empty)
			{
				MessageBoxProcessor.Show( "FileSyncForm_BlankDirectory" );
				return;
			}

			// Find matches on Name, not Text, so the Name set below is what makes the next add of
			// the same path a duplicate.
			if (this.lvFolders.Items.Find(folder, false).Length != 0)
			{
				MessageBoxProcessor.Show( "FileSyncForm_DirectoryExists" );
				return;
			}

			// The new item has no Tag; AssociatedObject then stores a null list for this folder.
			ListViewItem item = new ListViewItem(folder);
			item.Name = folder;
			this.lvFolders.Items.Add(item);
			MarkDirty();
		}

		void NodeBeforeExpand( object sender, TreeViewCancelEventArgs e )
		{
			// Re-calculate available space after one click expansion of root node
			if( e.Node == ftwFileSystem.Nodes[0] )
			{
				ftwFileSystem.RefreshRootNode();
			}
			else
			{
				// Nodes holds only top-level nodes, so every deeper node is refreshed before it
				// expands.
				if( ! ftwFileSystem.Nodes.Contains( e.Node ) )
				{
					ftwFileSystem.RefreshNode( e.Node );
				}      
			}
		}

		void NodeBeforeLabelEdit( object sender, NodeLabelEditEventArgs e )
		{
			// Don't allow editing of root folder node.
			if( e.Node.Level == 0 )
			{
				e.CancelEdit = true;
				return;
			}
		}

		void FileSystemNodeMouseClick( object sender, TreeNodeMouseClickEventArgs e )
		{
			// Selecting on any mouse click raises AfterSelect when the node changes, which refills
			// tbFolder.
			ftwFileSystem.SelectedNode = e.Node;
		}

		void MarkDirtyHandler( object sender, EventArgs e )
		{
			this.MarkDirty();
		}
		#endregion

		#endregion

		#endregion

		#region Public interface

		#region Properties

		public object AssociatedObject
		{
			get
			{
				CSerializedSortedDictionary<string, List<string>> lstNames = new CSerializedSortedDictionary<string, List<string>>();
				// Keys are item texts; the sync is named after the form's Name, and its options
				// come from Tag, which the setter fills.
				for( int i = 0; i < this.lvFolders.Items.Count; i++ )
					lstNames.Add( this.lvFolders.Items[i].Text, (List<string>) this.lvFolders.Items[i].Tag );

				CFileSync sync = new CFileSync( this.Name, lstNames );
				sync.Options = (CFileSyncOptions) this.Tag;
				return sync;
			}
			set
			{
				if( value == null )
					return;

				Trace.Assert( value is CFileSync );
				CFileSync sync = (CFileSync) value;

				// With null Items the old folder list stays, but the file-set pane and options are
				// still refreshed.
				if( sync.Items != null )
				{
					this.lvFolders.Items.Clear();
					SortedDictionary<string, List<string>> lstItems = sync.Items;
					foreach( string s in lstItems.Keys )
					{
						ListViewItem item = new ListViewItem( s );
						// Items.Find in AddDirectoryClick matches on Name.
						item.Name = s;
						// A null list leaves Tag null, which DirectorySelectedIndexChanged skips.
						if( lstItems[s] != null )
							item.Tag = lstItems[s];

						this.lvFolders.Items.Add( item );
					}
				}

				// Arguments are unused, so nulls are fine; the new list has no selection, so the
				// pane clears.
				this.DirectorySelectedIndexChanged( null, null );

				this.Tag = sync.Options;
			}
		}

		public void SetFileSets( List<string> lstFileSetNames )
		{
			this.ctrlFileSet.SetFileSets( lstFileSetNames );
		}

		#region ILocalizableForm Members
		public void Localize()
		{
			lblTitleSelectFolder.Text = Localizer.GetString("FileSyncForm_SelectFolder");
			lblTitleAddFilesOrFolders.Text = Localizer.GetString("FileSyncForm_AddFilesOrFolders");
			this.lblTitleSelectFileSets.Text = Localizer.GetString("FileSyncForm_SelectFileSets");

			this.btnAddFolder.Text = Localizer.GetString("FileSyncForm_AddFolder");
			this.btnRemoveFolder.Text = Localizer.GetString("FileSyncForm_RemoveFolder");

			this.ctrlFileSet.Localize();
			this.toolTip.SetToolTip( this.ctrlFileSet.ListView, Localizer.GetString("FileSyncForm_ToolTipFileSet") );
			this.ctrlFileSet.ListCaption = Localizer.GetString("FileSyncForm_FileSetControlListCaption");
		}
		#endregion

		#region IDirty Members
		public bool IsDirty
		{
			get
			{
				// True if the folder list changed or the options report a change.
				if( m_isDirty )
					return true;

				CFileSyncOptions opt = this.Tag as CFileSyncOptions;
				if( opt != null && opt.IsDirty )
					return true;

				return false;
			}
		}

		public void MarkDirty()
		{
			m_isDirty = true;
		}

		public void ResetDirty()
		{
			// Clears both flags that IsDirty reads.
			m_isDirty = false;
			CFileSyncOptions opt = this.Tag as CFileSyncOptions;
			if( opt != null )
				opt.ResetDirty();
		}
		#endregion

		#endregion

		private void btnRemoveFolder_Click( object sender, EventArgs e )
		{
			foreach( ListViewItem item in this.lvFolders.SelectedItems )
			{
				item.Remove();
				// With nothing selected, the dirty flag stays as it was.
				MarkDirty();
			}
		}

		private void ftwFileSystem_AfterSelect( object sender, TreeViewEventArgs e )
		{
			string sPath = ShellOperations.GetFilePath( ftwFileSystem.SelectedNode );

			// Example: a valid directory path with a '|' shows the message and keeps the previous
			// tbFolder text; a non-directory path empties it.
			if( string.IsNullOrEmpty( sPath.Trim() ) ) return;

			if( Directory.Exists( sPath ) )
			{
				if( sPath.IndexOfAny( InvalidPathChars.ToCharArray() ) != -1 )
				{
					MessageBoxProcessor.Show( "FileSyncForm_InvalidFolderSpecified" );
					return;
				}
				this.tbFolder.Text = sPath;
			}
			else
            {
				this.tbFolder.Text = "";
			}
		}

		#region Dispose
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#endregion

		#endregion

		#region Windows Form Designer generated code

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSyncForm));
			this.lblTitleAddFilesOrFolders = new System.Windows.Forms.Label();
			this.ftwFileSystem = new SimpleShared.Utils.FolderTreeViewShell();
			this.scFileSystem = new System.Windows.Forms.SplitContainer();
			this.tlpFiles = new System.Windows.Forms.TableLayoutPanel();
			this.tblDestinationFolders = new System.Windows.Forms.TableLayoutPanel();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.btnRemoveFolder = new System.Windows.Forms.Button();
			this.tbFolder = new System.Windows.Forms.TextBox();
			this.lvFolders = new System.Windows.Forms.ListView();
			this.tlpFileSets = new System.Windows.Forms.TableLayoutPanel();
			this.lblTitleSelectFileSets = new System.Windows.Forms.Label();
			this.ctrlFileSet = new SimpleSend.Controls.FileSetControl();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tlpFolderTree = new System.Windows.Forms.TableLayoutPanel();
			this.lblTitleSelectFolder = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.scFileSystem.Panel1.SuspendLayout();
			this.scFileSystem.Panel2.SuspendLayout();
			this.scFileSystem.SuspendLayout();
			this.tlpFiles.SuspendLayout();
			this.tblDestinationFolders.SuspendLayout();
			this.tlpFileSets.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tlpFolderTree.SuspendLayout();
			this.SuspendLayout();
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
			this.lblTitleAddFilesOrFolders.Size = new System.Drawing.Size(260, 17);
			this.lblTitleAddFilesOrFolders.TabIndex = 8;
			this.lblTitleAddFilesOrFolders.Text = "_2. Add and Select Destination Folders";
			// 
			// ftwFileSystem
			// 
			this.ftwFileSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ftwFileSystem.HideSelection = false;
			this.ftwFileSystem.Location = new System.Drawing.Point(0, 20);
			this.ftwFileSystem.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.ftwFileSystem.Name = "ftwFileSystem";
			this.ftwFileSystem.Size = new System.Drawing.Size(218, 541);
			this.ftwFileSystem.TabIndex = 0;
			this.ftwFileSystem.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.NodeBeforeExpand);
			this.ftwFileSystem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ftwFileSystem_AfterSelect);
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
			this.scFileSystem.Panel2.Controls.Add(this.tlpFileSets);
			this.scFileSystem.Size = new System.Drawing.Size(542, 561);
			this.scFileSystem.SplitterDistance = 260;
			this.scFileSystem.TabIndex = 1;
			// 
			// tlpFiles
			// 
			this.tlpFiles.ColumnCount = 1;
			this.tlpFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpFiles.Controls.Add(this.lblTitleAddFilesOrFolders, 0, 0);
			this.tlpFiles.Controls.Add(this.tblDestinationFolders, 0, 1);
			this.tlpFiles.Controls.Add(this.lvFolders, 0, 2);
			this.tlpFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpFiles.Location = new System.Drawing.Point(0, 0);
			this.tlpFiles.Margin = new System.Windows.Forms.Padding(0);
			this.tlpFiles.Name = "tlpFiles";
			this.tlpFiles.RowCount = 3;
			this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpFiles.Size = new System.Drawing.Size(260, 561);
			this.tlpFiles.TabIndex = 3;
			// 
			// tblDestinationFolders
			// 
			this.tblDestinationFolders.ColumnCount = 2;
			this.tlpFiles.SetColumnSpan(this.tblDestinationFolders, 2);
			this.tblDestinationFolders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblDestinationFolders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblDestinationFolders.Controls.Add(this.btnAddFolder, 0, 0);
			this.tblDestinationFolders.Controls.Add(this.btnRemoveFolder, 1, 0);
			this.tblDestinationFolders.Controls.Add(this.tbFolder, 0, 1);
			this.tblDestinationFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblDestinationFolders.Location = new System.Drawing.Point(0, 17);
			this.tblDestinationFolders.Margin = new System.Windows.Forms.Padding(0);
			this.tblDestinationFolders.Name = "tblDestinationFolders";
			this.tblDestinationFolders.RowCount = 2;
			this.tblDestinationFolders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblDestinationFolders.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tblDestinationFolders.Size = new System.Drawing.Size(260, 56);
			this.tblDestinationFolders.TabIndex = 9;
			// 
			// btnAddFolder
			// 
			this.btnAddFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAddFolder.Location = new System.Drawing.Point(3, 3);
			this.btnAddFolder.Name = "btnAddFolder";
			this.btnAddFolder.Size = new System.Drawing.Size(124, 24);
			this.btnAddFolder.TabIndex = 0;
			this.btnAddFolder.Text = "_Add Folder";
			this.btnAddFolder.UseVisualStyleBackColor = true;
			this.btnAddFolder.Click += new System.EventHandler(this.AddDirectoryClick);
			// 
			// btnRemoveFolder
			// 
			this.btnRemoveFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnRemoveFolder.Location = new System.Drawing.Point(133, 3);
			this.btnRemoveFolder.Name = "btnRemoveFolder";
			this.btnRemoveFolder.Size = new System.Drawing.Size(124, 24);
			this.btnRemoveFolder.TabIndex = 1;
			this.btnRemoveFolder.Text = "_Remove Folder";
			this.btnRemoveFolder.UseVisualStyleBackColor = true;
			this.btnRemoveFolder.Click += new System.EventHandler(this.btnRemoveFolder_Click);
			// 
			// tbFolder
			// 
			this.tblDestinationFolders.SetColumnSpan(this.tbFolder, 2);
			this.tbFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbFolder.Location = new System.Drawing.Point(3, 33);
			this.tbFolder.Name = "tbFolder";
			this.tbFolder.Size = new System.Drawing.Size(254, 20);
			this.tbFolder.TabIndex = 2;
			// 
			// lvFolders
			// 
			this.lvFolders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvFolders.Location = new System.Drawing.Point(3, 76);
			this.lvFolders.Name = "lvFolders";
			this.lvFolders.Size = new System.Drawing.Size(254, 482);
			this.lvFolders.TabIndex = 10;
			this.lvFolders.UseCompatibleStateImageBehavior = false;
			this.lvFolders.View = System.Windows.Forms.View.List;
			this.lvFolders.SelectedIndexChanged += new System.EventHandler(this.DirectorySelectedIndexChanged);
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
			this.tlpFileSets.Size = new System.Drawing.Size(278, 561);
			this.tlpFileSets.TabIndex = 24;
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
			this.lblTitleSelectFileSets.Size = new System.Drawing.Size(272, 17);
			this.lblTitleSelectFileSets.TabIndex = 23;
			this.lblTitleSelectFileSets.Text = "_3. Select File Set(s) for Selected Destination";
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
			this.ctrlFileSet.Size = new System.Drawing.Size(272, 535);
			this.ctrlFileSet.TabIndex = 22;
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
			this.splitContainer1.Size = new System.Drawing.Size(764, 561);
			this.splitContainer1.SplitterDistance = 218;
			this.splitContainer1.TabIndex = 1;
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
			this.tlpFolderTree.Size = new System.Drawing.Size(218, 561);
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
			this.lblTitleSelectFolder.Size = new System.Drawing.Size(218, 17);
			this.lblTitleSelectFolder.TabIndex = 0;
			this.lblTitleSelectFolder.Text = "_1. Browse Folders";
			// 
			// FileSyncForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(764, 561);
			this.Controls.Add(this.splitContainer1);
			this.Name = "FileSyncForm";
			this.Text = "FileSyncForm";
			this.scFileSystem.Panel1.ResumeLayout(false);
			this.scFileSystem.Panel2.ResumeLayout(false);
			this.scFileSystem.ResumeLayout(false);
			this.tlpFiles.ResumeLayout(false);
			this.tblDestinationFolders.ResumeLayout(false);
			this.tblDestinationFolders.PerformLayout();
			this.tlpFileSets.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tlpFolderTree.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private IContainer components;
		private Label lblTitleAddFilesOrFolders;
		private FolderTreeViewShell ftwFileSystem;
		private SplitContainer scFileSystem;
		private TableLayoutPanel tlpFiles;
		private SplitContainer splitContainer1;
		private TableLayoutPanel tlpFolderTree;
		private Label lblTitleSelectFolder;
		private ToolTip toolTip;

		private TableLayoutPanel tblDestinationFolders;
		private Button btnAddFolder;
		private Button btnRemoveFolder;
		private TableLayoutPanel tlpFileSets;
		private Label lblTitleSelectFileSets;
		private FileSetControl ctrlFileSet;
		/// <summary>
		/// Each item's Text and Name hold the destination path, and its Tag holds the file-set
		/// names.
		/// </summary>
		private ListView lvFolders;
		/// <summary>
		/// Filled from tree selections and read by AddDirectoryClick; the user can also type a path
		/// here.
		/// </summary>
		private TextBox tbFolder;
	}
}
