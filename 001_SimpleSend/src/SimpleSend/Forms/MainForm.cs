using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using SimpleSend.BLL;
using SimpleSend.TabPages;
using SimpleSend.Utils;
using SimpleShared.Utils;

namespace SimpleSend.Forms
{
	/// <summary>
	/// The main window: the open project as a tree of its components, the selected component's
	/// form beside it, and the commands to edit, save, run and schedule the project.
	/// </summary>
	public partial class MainForm : Form, ILocalizableForm
	{
		private CProject m_project = new CProject();
		/// <summary>
		/// The component whose form is hosted, null while the project itself is selected.
		/// </summary>
		private CBusinessObject m_component;
		private IComponentForm m_componentForm;

		public MainForm()
		{
			InitializeComponent();
			Localize();
			ShowProject(null);
		}

		public CProject Project
		{
			get { return m_project; }
		}

		/// <summary>
		/// True when the project or the hosted form holds edits that are not saved.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				IDirty form = m_componentForm as IDirty;
				return m_project.IsDirty || (form != null && form.IsDirty);
			}
		}

		#region Project file

		public void NewProject()
		{
			if (ConfirmSave())
				SetProject(new CProject());
		}

		public void OpenProject(string sFileName)
		{
			bool bFound;
			CProject project = CProject.Open(sFileName, out bFound);
			if (!bFound)
			{
				MessageBoxProcessor.Show("MainForm_ProjectNotFound", MessageBoxButtons.OK, sFileName);
				return;
			}
			AddRecentProject(sFileName);
			SetProject(project);
		}

		/// <summary>
		/// Keeps the hosted form's edits and writes the project to the file.
		/// </summary>
		public void SaveProject(string sFileName)
		{
			CommitComponent();
			m_project.Save(sFileName);
			AddRecentProject(sFileName);
			tvProject.Nodes[0].Text = ProjectTitle;
			UpdateTitle();
		}

		/// <summary>
		/// Saves to the project's file, asking for one when it has none; false when cancelled.
		/// </summary>
		private bool Save()
		{
			if (m_project.FileName.Length == 0)
				return SaveAs();
			SaveProject(m_project.FileName);
			return true;
		}

		private bool SaveAs()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = ProjectFileFilter;
				dialog.DefaultExt = "ssf";
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return false;
				SaveProject(dialog.FileName);
				return true;
			}
		}

		/// <summary>
		/// Asks whether to save unsaved edits; false when the user cancels.
		/// </summary>
		private bool ConfirmSave()
		{
			if (!IsDirty)
				return true;
			switch (MessageBoxProcessor.Show("MainForm_SaveChanges", MessageBoxButtons.YesNoCancel))
			{
				case DialogResult.Yes:
					return Save();
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		private void SetProject(CProject project)
		{
			DropComponentForm();
			m_project = project;
			ShowProject(null);
		}

		private void AddRecentProject(string sFileName)
		{
			Config.Instance.AddRecentProject(sFileName);
			Config.Instance.Save();
		}

		private static string ProjectFileFilter
		{
			get { return string.Format("{0}(*.ssf)|*.ssf|{1}(*.*)|*.*", Localizer.GetString("MainForm_SimpleSendFiles"), Localizer.GetString("MainForm_AllFiles")); }
		}

		#endregion

		#region Components

		/// <summary>
		/// Adds a component of the kind under a new numbered name and selects it; null when the
		/// project already holds the most components allowed.
		/// </summary>
		public CBusinessObject AddComponent(EComponentType type)
		{
			if (m_project.Components.Count() >= Utils.Constants.MAX_NUMBER_OF_COMPONENTS)
			{
				MessageBoxProcessor.Show("MainForm_TooManyComponents");
				return null;
			}
			CBusinessObject component = CreateComponent(type);
			component.Name = StringHelper.GetNumerableName(m_project.Components.Select(c => c.Name).ToArray(),
				Localizer.GetString("MainForm_New" + type) + " ");
			ListOf(component).Add(component);
			m_project.MarkDirty();
			ShowProject(component);
			return component;
		}

		/// <summary>
		/// Renames the component and every reference to it; false for an empty or taken name.
		/// </summary>
		public bool RenameComponent(CBusinessObject component, string sNewName)
		{
			if (string.IsNullOrEmpty(sNewName) || sNewName.Trim().Length == 0)
			{
				MessageBoxProcessor.Show("MainForm_EnterName");
				return false;
			}
			if (m_project.Components.Any(c => c != component && c.Name == sNewName))
			{
				MessageBoxProcessor.Show("MainForm_NameExists");
				return false;
			}
			CommitComponent();
			string sOldName = component.Name;
			foreach (CBusinessObject other in m_project.Components)
				other.ChangeReferences(sOldName, sNewName);
			m_project.MarkDirty();
			// The form is made again, so its name and the file set names it offers follow; the
			// commit may have put a new object in the component's place.
			DropComponentForm();
			ShowProject(m_project.Components.First(c => c.Name == sNewName));
			return true;
		}

		public void RemoveComponent(CBusinessObject component)
		{
			if (component == m_component)
				DropComponentForm();
			ListOf(component).Remove(component);
			m_project.MarkDirty();
			ShowProject(null);
		}

		/// <summary>
		/// Each kind of component the window adds: its class, its image in the tree and the
		/// project's list that holds it.
		/// </summary>
		private static readonly (EComponentType Kind, Type Class, string ImageKey, Func<CProject, IList> List)[] ComponentKinds =
		{
			(EComponentType.FileSet, typeof(CFileSet), "Fileset", project => project.FileSets),
			(EComponentType.FTPTransfer, typeof(CFtpTransfer), "FTPTransfer", project => project.FTPTransfers),
			(EComponentType.WebTransfer, typeof(CWebDAVTransfer), "WebTransfer", project => project.WebTransfers),
			(EComponentType.EMailTransfer, typeof(CEMailTransfer), "Mail", project => project.EMailTransfers),
			(EComponentType.Automailer, typeof(CAutomailer), "Letter", project => project.Automailers),
			(EComponentType.FileSync, typeof(CFileSync), "Copy", project => project.FileSyncs)
		};

		private static CBusinessObject CreateComponent(EComponentType type)
		{
			return (CBusinessObject)Activator.CreateInstance(ComponentKinds.First(kind => kind.Kind == type).Class);
		}

		/// <summary>
		/// The project's list that holds components of this one's kind.
		/// </summary>
		private IList ListOf(CBusinessObject component)
		{
			return ComponentKinds.First(kind => kind.Class == component.GetType()).List(m_project);
		}

		/// <summary>
		/// The tree image of a component, or of the project.
		/// </summary>
		private static string ImageKeyOf(object tag)
		{
			return ComponentKinds.Where(kind => kind.Class == tag.GetType()).Select(kind => kind.ImageKey).DefaultIfEmpty("SimpleSend").First();
		}

		/// <summary>
		/// Rebuilds the tree and selects the component, or the project for none.
		/// </summary>
		private void ShowProject(CBusinessObject select)
		{
			tvProject.BeginUpdate();
			tvProject.Nodes.Clear();
			TreeNode root = NewNode(ProjectTitle, m_project);
			tvProject.Nodes.Add(root);
			TreeNode selected = root;
			foreach (CBusinessObject component in m_project.Components)
			{
				TreeNode node = NewNode(component.Name, component);
				root.Nodes.Add(node);
				if (component == select)
					selected = node;
			}
			root.Expand();
			tvProject.EndUpdate();
			tvProject.SelectedNode = selected;
			HostComponent(select);
			UpdateTitle();
		}

		private static TreeNode NewNode(string sText, object tag)
		{
			TreeNode node = new TreeNode(sText);
			node.Tag = tag;
			node.ImageKey = node.SelectedImageKey = ImageKeyOf(tag);
			return node;
		}

		/// <summary>
		/// Keeps the hosted form's edits and hosts the component's form beside the tree, offering it
		/// the project's file sets.
		/// </summary>
		private void HostComponent(CBusinessObject component)
		{
			if (component == m_component && (component == null || m_componentForm != null))
				return;
			CommitComponent();
			DropComponentForm();
			m_component = component;
			if (component == null)
				return;
			m_componentForm = component.GetForm();
			m_componentForm.SetFileSets(m_project.FileSets.Select(f => f.Name).ToList());
			pnlComponent.Controls.Add((Form)m_componentForm);
			// Loading the object counts as an edit in some forms.
			IDirty form = m_componentForm as IDirty;
			if (form != null)
				form.ResetDirty();
		}

		/// <summary>
		/// Takes the edits of the hosted form into the project, in place of the object it was given.
		/// </summary>
		private void CommitComponent()
		{
			if (m_componentForm == null)
				return;
			CBusinessObject edited = (CBusinessObject)m_componentForm.AssociatedObject;
			IList list = ListOf(m_component);
			list[list.IndexOf(m_component)] = edited;
			foreach (TreeNode node in tvProject.Nodes[0].Nodes)
			{
				if (node.Tag == m_component)
					node.Tag = edited;
			}
			m_component = edited;
			IDirty form = (IDirty)m_componentForm;
			if (form.IsDirty)
			{
				m_project.MarkDirty();
				form.ResetDirty();
			}
		}

		/// <summary>
		/// Closes the hosted form without keeping its edits.
		/// </summary>
		private void DropComponentForm()
		{
			if (m_componentForm != null)
			{
				Form form = (Form)m_componentForm;
				pnlComponent.Controls.Remove(form);
				form.Dispose();
			}
			m_componentForm = null;
			m_component = null;
		}

		#endregion

		#region Options

		/// <summary>
		/// Edits the advanced options of the selected component, or of the project when the project
		/// is selected.
		/// </summary>
		public void ShowAdvancedOptionsDialog()
		{
			using (OptionsDialog dialog = CreateAdvancedOptionsDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					m_project.MarkDirty();
			}
		}

		internal OptionsDialog CreateAdvancedOptionsDialog()
		{
			if (m_component != null)
				return new OptionsDialog(m_component.GetOptionsControl(), m_component.Name);
			ProjectOptionsControl control = new ProjectOptionsControl();
			control.SetOptions(m_project.Options);
			return new OptionsDialog(control, tvProject.Nodes[0].Text);
		}

		#endregion

		#region ILocalizableForm Members

		public void Localize()
		{
			miFile.Text = Localizer.GetString("MainForm_File");
			miNew.Text = Localizer.GetString("MainForm_New");
			miOpen.Text = Localizer.GetString("MainForm_Open");
			miSave.Text = Localizer.GetString("MainForm_Save");
			miSaveAs.Text = Localizer.GetString("MainForm_SaveAs");
			miExit.Text = Localizer.GetString("MainForm_Exit");
			miProject.Text = Localizer.GetString("MainForm_Project");
			miAddFileSet.Text = Localizer.GetString("MainForm_AddFileSet");
			miAddFTPTransfer.Text = Localizer.GetString("MainForm_AddFTPTransfer");
			miAddWebTransfer.Text = Localizer.GetString("MainForm_AddWebTransfer");
			miAddEMailTransfer.Text = Localizer.GetString("MainForm_AddEMailTransfer");
			miAddAutomailer.Text = Localizer.GetString("MainForm_AddAutomailer");
			miAddFileSync.Text = Localizer.GetString("MainForm_AddFileSync");
			miRename.Text = Localizer.GetString("MainForm_Rename");
			miRemove.Text = Localizer.GetString("MainForm_Remove");
			miOptions.Text = Localizer.GetString("MainForm_AdvancedOptions");
			miRun.Text = Localizer.GetString("MainForm_Run");
			miServiceOptions.Text = Localizer.GetString("MainForm_ServiceOptions");
			UpdateTitle();
		}

		/// <summary>
		/// The project's file name without its folder and extension, or "New Project".
		/// </summary>
		private string ProjectTitle
		{
			get { return m_project.FileName.Length > 0 ? System.IO.Path.GetFileNameWithoutExtension(m_project.FileName) : Localizer.GetString("MainForm_NewProject"); }
		}

		private void UpdateTitle()
		{
			Text = string.Format("{0} - {1}", Localizer.GetString("Common_ApplicationName"), ProjectTitle);
		}

		#endregion

		#region Event Handlers

		private void NewClick(object sender, EventArgs e)
		{
			NewProject();
		}

		private void OpenClick(object sender, EventArgs e)
		{
			if (!ConfirmSave())
				return;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = ProjectFileFilter;
				dialog.RestoreDirectory = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					OpenProject(dialog.FileName);
			}
		}

		private void SaveClick(object sender, EventArgs e)
		{
			Save();
		}

		private void SaveAsClick(object sender, EventArgs e)
		{
			SaveAs();
		}

		private void ExitClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Lists the recent projects between Save As and Exit each time the File menu opens.
		/// </summary>
		private void FileMenuOpening(object sender, EventArgs e)
		{
			while (miFile.DropDownItems.IndexOf(miRecentSeparator) + 1 < miFile.DropDownItems.IndexOf(miExitSeparator))
				miFile.DropDownItems.RemoveAt(miFile.DropDownItems.IndexOf(miRecentSeparator) + 1);
			foreach (string sFileName in Config.Instance.RecentProjects)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(sFileName);
				item.Click += (s, args) =>
				{
					if (ConfirmSave())
						OpenProject(sFileName);
				};
				miFile.DropDownItems.Insert(miFile.DropDownItems.IndexOf(miExitSeparator), item);
			}
		}

		private void AddComponentClick(object sender, EventArgs e)
		{
			AddComponent((EComponentType)((ToolStripItem)sender).Tag);
		}

		private void RenameClick(object sender, EventArgs e)
		{
			if (m_component != null)
				tvProject.SelectedNode.BeginEdit();
		}

		private void RemoveClick(object sender, EventArgs e)
		{
			if (m_component != null && MessageBoxProcessor.Show("MainForm_RemoveComponent", MessageBoxButtons.YesNo) == DialogResult.Yes)
				RemoveComponent(m_component);
		}

		private void OptionsClick(object sender, EventArgs e)
		{
			ShowAdvancedOptionsDialog();
		}

		/// <summary>
		/// Runs the project as it stands in the window, showing the progress of each file and the
		/// result of each.
		/// </summary>
		public void RunProject()
		{
			CommitComponent();
			lbResults.Items.Clear();
			Cursor = Cursors.WaitCursor;
			try
			{
				m_project.Run((iPercent, state) =>
				{
					pbProgress.Value = Math.Max(0, Math.Min(100, iPercent));
					lblStatus.Text = state.FileName;
					Application.DoEvents();
				}, sLine => lbResults.Items.Add(sLine));
			}
			catch (Exception ex)
			{
				ExceptionProcessor.Process(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
				lblStatus.Text = Localizer.GetString("MainForm_RunFinished");
			}
		}

		private void RunClick(object sender, EventArgs e)
		{
			RunProject();
		}

		private void ServiceOptionsClick(object sender, EventArgs e)
		{
			CommitComponent();
			using (ServiceOptionsForm form = new ServiceOptionsForm())
			{
				// Only a saved project can be scheduled: the schedule is kept in its file.
				if (m_project.FileName.Length > 0)
					form.Project = m_project;
				form.ShowDialog(this);
			}
		}

		private void ProjectAfterSelect(object sender, TreeViewEventArgs e)
		{
			HostComponent(e.Node.Tag as CBusinessObject);
		}

		private void ProjectBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// The project node is named by its file.
			e.CancelEdit = !(e.Node.Tag is CBusinessObject);
		}

		private void ProjectAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = true;
			if (e.Label != null)
				BeginInvoke(new Action(() => RenameComponent((CBusinessObject)e.Node.Tag, e.Label)));
		}

		private void MainFormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !ConfirmSave();
		}

		#endregion
	}
}
