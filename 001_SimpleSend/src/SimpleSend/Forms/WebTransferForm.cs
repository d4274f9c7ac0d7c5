/*
 * Edits a WebDAV transfer: its host, its account, its destination folders and, for each folder,
 * the file sets sent there. The setter copies a transfer into the controls, keeping each folder's
 * file set names in its list item's Tag and the transfer's options in the form's Tag. The getter
 * builds a new transfer from the controls on every read. Typing, adding or removing a folder, and
 * adding or removing a file set all mark the form dirty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using SimpleSend.BLL;
using SimpleSend.Controls;

namespace SimpleSend.Forms
{
	/// <summary>
	/// Web (WebDAV) Transfer Form: the server, its account, the destination folders and the file
	/// sets sent to each of them.
	/// </summary>
	public class WebTransferForm : ComponentFormBase, IComponentForm, ILocalizableForm
	{

		public WebTransferForm()
		{
			InitializeComponent();
			// The file set control gets the folder list before Localize, which calls into that
			// control.
			ctrlFileSet.Directories = lvDirectories;
			Localize();
		}

		#region IComponentForm Members

		public object AssociatedObject
		{
			get
			{
				// Folder keys come from item texts; AddDirectoryClick refuses a folder whose name
				// is already listed, so no key repeats here.
				CSerializedSortedDictionary<string, List<string>> folders = new CSerializedSortedDictionary<string, List<string>>();
				foreach (ListViewItem item in lvDirectories.Items)
					folders.Add(item.Text, (List<string>)item.Tag);
				CWebDAVTransfer transfer = new CWebDAVTransfer(Name, txtUserName.Text, txtPassword.Text, txtHost.Text, folders);
				// Options are not edited on this form; the object given to the setter passes
				// through unchanged.
				transfer.Options = (CWebDAVTransferOptions)Tag;
				return transfer;
			}
			set
			{
				if (value == null)
					return;
				Trace.Assert(value is CWebDAVTransfer);
				CWebDAVTransfer transfer = (CWebDAVTransfer)value;
				txtHost.Text = transfer.Host;
				txtUserName.Text = transfer.UserName;
				txtPassword.Text = transfer.Password;
				lvDirectories.Items.Clear();
				// Each item's Name equals its text, so Items.ContainsKey in AddDirectoryClick
				// finds a folder by its exact text.
				foreach (KeyValuePair<string, List<string>> folder in transfer.Items)
					lvDirectories.Items.Add(new ListViewItem(folder.Key) { Name = folder.Key, Tag = folder.Value });
				// Nothing is selected after the list is refilled, so this call only empties the
				// file set list.
				DirectorySelectedIndexChanged(null, null);
				Tag = transfer.Options;
			}
		}

		public void SetFileSets(List<string> lstFileSetNames)
		{
			ctrlFileSet.SetFileSets(lstFileSetNames);
		}

		#endregion

		#region ILocalizableForm Members

		public void Localize()
		{
			lblTitleServer.Text = Localizer.GetString("WebTransferForm_TitleServerSettings");
			lblHost.Text = Localizer.GetString("WebTransferForm_Host");
			lblUserName.Text = Localizer.GetString("WebTransferForm_UserName");
			lblPassword.Text = Localizer.GetString("WebTransferForm_Password");
			lblTitleAddDestination.Text = Localizer.GetString("WebTransferForm_TitleAddDestination");
			lblDirectory.Text = Localizer.GetString("WebTransferForm_Directory");
			btnAddDir.Text = Localizer.GetString("WebTransferForm_AddDirectory");
			btnRemoveDir.Text = Localizer.GetString("WebTransferForm_RemoveDirectory");
			lblTitleSelectFileSets.Text = Localizer.GetString("WebTransferForm_TitleSelectFileSets");
			ctrlFileSet.Localize();
			ctrlFileSet.ListCaption = Localizer.GetString("WebTransferForm_FileSetControlListCaption");
		}

		#endregion

		#region Event Handlers

		private void AddDirectoryClick(object sender, EventArgs e)
		{
			// A folder of only spaces is ignored. For " docs ", the folder is stored as "docs".
			string sFolder = txtDirectory.Text.Trim();
			if (sFolder.Length == 0)
				return;
			if (lvDirectories.Items.ContainsKey(sFolder))
			{
				MessageBoxProcessor.Show("WebTransferForm_DirectoryExists");
				return;
			}
			// The new folder has no file set list, so selecting it shows an empty file set list.
			lvDirectories.Items.Add(new ListViewItem(sFolder) { Name = sFolder });
			MarkDirty();
		}

		private void RemoveDirectoryClick(object sender, EventArgs e)
		{
			foreach (ListViewItem item in lvDirectories.SelectedItems)
			{
				item.Remove();
				MarkDirty();
			}
		}

		private void DirectorySelectedIndexChanged(object sender, EventArgs e)
		{
			ctrlFileSet.ListView.Clear();
			// A folder added on this form has a null Tag, so the check leaves its file set list
			// empty.
			if (lvDirectories.SelectedItems.Count > 0 && lvDirectories.SelectedItems[0].Tag != null)
				ctrlFileSet.CurrentFileSets = (List<string>)lvDirectories.SelectedItems[0].Tag;
		}

		#endregion

		#region Designer

		private Label lblTitleServer, lblHost, lblUserName, lblPassword, lblTitleAddDestination, lblDirectory, lblTitleSelectFileSets;
		private TextBox txtHost, txtUserName, txtPassword, txtDirectory;
		private Button btnAddDir, btnRemoveDir;
		private ListView lvDirectories;
		private FileSetControl ctrlFileSet;

		private void InitializeComponent()
		{
			SuspendLayout();
			lblTitleServer = new TitleLabel(0, 0, 817);
			lblTitleServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblHost = new Label { AutoSize = true, Location = new Point(12, 24) };
			txtHost = new TextBox { Bounds = new Rectangle(15, 40, 250, 20) };
			lblUserName = new Label { AutoSize = true, Location = new Point(275, 24) };
			txtUserName = new TextBox { Bounds = new Rectangle(278, 40, 150, 20) };
			lblPassword = new Label { AutoSize = true, Location = new Point(435, 24) };
			txtPassword = new TextBox { Bounds = new Rectangle(438, 40, 150, 20), UseSystemPasswordChar = true };
			txtHost.TextChanged += MarkDirtyHandler;
			txtUserName.TextChanged += MarkDirtyHandler;
			txtPassword.TextChanged += MarkDirtyHandler;

			lblTitleAddDestination = new TitleLabel(0, 72, 400);
			lblDirectory = new Label { AutoSize = true, Location = new Point(12, 96) };
			txtDirectory = new TextBox { Bounds = new Rectangle(15, 112, 370, 20) };
			btnAddDir = new Button { Bounds = new Rectangle(15, 138, 180, 23), UseVisualStyleBackColor = true };
			btnRemoveDir = new Button { Bounds = new Rectangle(205, 138, 180, 23), UseVisualStyleBackColor = true };
			lvDirectories = new ListView
			{
				Bounds = new Rectangle(15, 170, 370, 365), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
				View = View.List, FullRowSelect = true, HideSelection = false, MultiSelect = false
			};
			btnAddDir.Click += AddDirectoryClick;
			btnRemoveDir.Click += RemoveDirectoryClick;
			lvDirectories.SelectedIndexChanged += DirectorySelectedIndexChanged;

			lblTitleSelectFileSets = new TitleLabel(405, 72, 412);
			lblTitleSelectFileSets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ctrlFileSet = new FileSetControl
			{
				Bounds = new Rectangle(405, 96, 400, 440), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
			};
			ctrlFileSet.ItemAdded += item => MarkDirty();
			ctrlFileSet.ItemRemoved += item => MarkDirty();

			Controls.AddRange(new Control[] { lblTitleServer, lblHost, txtHost, lblUserName, txtUserName, lblPassword, txtPassword,
				lblTitleAddDestination, lblDirectory, txtDirectory, btnAddDir, btnRemoveDir, lvDirectories, lblTitleSelectFileSets, ctrlFileSet });
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(817, 547);
			Name = "WebTransferForm";
			Text = "WebTransferForm";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
