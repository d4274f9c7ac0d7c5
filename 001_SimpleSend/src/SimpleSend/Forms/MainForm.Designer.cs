using System.Drawing;
using System.Windows.Forms;

using SimpleSend.Utils;

namespace SimpleSend.Forms
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		private MenuStrip msMain;
		private ToolStripMenuItem miFile, miNew, miOpen, miSave, miSaveAs, miExit;
		private ToolStripSeparator miRecentSeparator, miExitSeparator;
		private ToolStripMenuItem miProject, miAddFileSet, miAddFTPTransfer, miAddWebTransfer, miAddEMailTransfer, miAddAutomailer, miAddFileSync;
		private ToolStripMenuItem miRename, miRemove, miOptions, miRun, miServiceOptions;
		private SplitContainer scMain;
		private TreeView tvProject;
		private ImageList ilComponents;
		private Panel pnlComponent;
		private ListBox lbResults;
		private StatusStrip ssMain;
		private ToolStripStatusLabel lblStatus;
		private ToolStripProgressBar pbProgress;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static ToolStripMenuItem MenuItem(Image image, Keys shortcut, System.EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(null, image, click);
			item.ShortcutKeys = shortcut;
			return item;
		}

		private ToolStripMenuItem AddItem(EComponentType type, Image image)
		{
			ToolStripMenuItem item = MenuItem(image, Keys.None, AddComponentClick);
			item.Tag = type;
			return item;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// msMain
			// 
			this.miNew = MenuItem(Properties.Resources.New, Keys.Control | Keys.N, NewClick);
			this.miOpen = MenuItem(Properties.Resources.Open, Keys.Control | Keys.O, OpenClick);
			this.miSave = MenuItem(Properties.Resources.Save, Keys.Control | Keys.S, SaveClick);
			this.miSaveAs = MenuItem(Properties.Resources.SaveAs, Keys.None, SaveAsClick);
			this.miExit = MenuItem(null, Keys.Alt | Keys.F4, ExitClick);
			this.miRecentSeparator = new ToolStripSeparator();
			this.miExitSeparator = new ToolStripSeparator();
			this.miFile = new ToolStripMenuItem();
			this.miFile.DropDownItems.AddRange(new ToolStripItem[] { miNew, miOpen, miSave, miSaveAs, miRecentSeparator, miExitSeparator, miExit });
			this.miFile.DropDownOpening += FileMenuOpening;
			this.miAddFileSet = AddItem(EComponentType.FileSet, Properties.Resources.Fileset);
			this.miAddFTPTransfer = AddItem(EComponentType.FTPTransfer, Properties.Resources.FTPTransfer);
			this.miAddWebTransfer = AddItem(EComponentType.WebTransfer, Properties.Resources.WebTransfer);
			this.miAddEMailTransfer = AddItem(EComponentType.EMailTransfer, Properties.Resources.Mail);
			this.miAddAutomailer = AddItem(EComponentType.Automailer, Properties.Resources.Letter);
			this.miAddFileSync = AddItem(EComponentType.FileSync, Properties.Resources.Copy);
			this.miRename = MenuItem(Properties.Resources.Rename, Keys.F2, RenameClick);
			this.miRemove = MenuItem(Properties.Resources.Delete, Keys.None, RemoveClick);
			this.miOptions = MenuItem(Properties.Resources.Settings, Keys.None, OptionsClick);
			this.miRun = MenuItem(Properties.Resources.Execute, Keys.F5, RunClick);
			this.miServiceOptions = MenuItem(Properties.Resources.Clock, Keys.None, ServiceOptionsClick);
			this.miProject = new ToolStripMenuItem();
			this.miProject.DropDownItems.AddRange(new ToolStripItem[] { miAddFileSet, miAddFTPTransfer, miAddWebTransfer, miAddEMailTransfer,
				miAddAutomailer, miAddFileSync, new ToolStripSeparator(), miRename, miRemove, miOptions, new ToolStripSeparator(), miRun, miServiceOptions });
			this.msMain = new MenuStrip();
			this.msMain.Items.AddRange(new ToolStripItem[] { miFile, miProject });
			// 
			// ilComponents
			// 
			this.ilComponents = new ImageList(this.components);
			this.ilComponents.ColorDepth = ColorDepth.Depth32Bit;
			this.ilComponents.ImageSize = new Size(16, 16);
			this.ilComponents.Images.Add("SimpleSend", Properties.Resources.SimpleSend);
			this.ilComponents.Images.Add("Fileset", Properties.Resources.Fileset);
			this.ilComponents.Images.Add("FTPTransfer", Properties.Resources.FTPTransfer);
			this.ilComponents.Images.Add("WebTransfer", Properties.Resources.WebTransfer);
			this.ilComponents.Images.Add("Mail", Properties.Resources.Mail);
			this.ilComponents.Images.Add("Letter", Properties.Resources.Letter);
			this.ilComponents.Images.Add("Copy", Properties.Resources.Copy);
			// 
			// tvProject
			// 
			this.tvProject = new TreeView();
			this.tvProject.Dock = DockStyle.Fill;
			this.tvProject.HideSelection = false;
			this.tvProject.ImageList = this.ilComponents;
			this.tvProject.LabelEdit = true;
			this.tvProject.AfterSelect += ProjectAfterSelect;
			this.tvProject.BeforeLabelEdit += ProjectBeforeLabelEdit;
			this.tvProject.AfterLabelEdit += ProjectAfterLabelEdit;
			// 
			// pnlComponent, lbResults
			// 
			this.pnlComponent = new Panel();
			this.pnlComponent.Dock = DockStyle.Fill;
			this.lbResults = new ListBox();
			this.lbResults.Dock = DockStyle.Bottom;
			this.lbResults.Height = 100;
			this.lbResults.HorizontalScrollbar = true;
			// 
			// scMain
			// 
			this.scMain = new SplitContainer();
			this.scMain.Dock = DockStyle.Fill;
			this.scMain.Size = new Size(1040, 650);
			this.scMain.FixedPanel = FixedPanel.Panel1;
			this.scMain.Panel1.Controls.Add(this.tvProject);
			this.scMain.Panel2.Controls.Add(this.pnlComponent);
			this.scMain.Panel2.Controls.Add(this.lbResults);
			// 
			// ssMain
			// 
			this.lblStatus = new ToolStripStatusLabel();
			this.lblStatus.Spring = true;
			this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
			this.pbProgress = new ToolStripProgressBar();
			this.ssMain = new StatusStrip();
			this.ssMain.Items.AddRange(new ToolStripItem[] { lblStatus, pbProgress });
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(1040, 700);
			this.Controls.Add(this.scMain);
			this.Controls.Add(this.ssMain);
			this.Controls.Add(this.msMain);
			this.MainMenuStrip = this.msMain;
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormClosing += MainFormClosing;
			this.scMain.SplitterDistance = 210;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
