/*
 * ListView that lists the files directly inside one folder, showing each file's shell icon in both
 * a 32x32 and a 16x16 image list, along with its size and last write time. LoadFilesFromFolder
 * rebuilds the items and both image lists together, keying each icon by the file's name. A context
 * menu set up in the constructor switches the View. Each menu item carries its View in Tag, and
 * the clicked item becomes the only checked one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SimpleShared.Utils.Shell;

namespace SimpleShared.Utils
{
    /// <summary>
    /// Summary description for filesListView.
    /// </summary>
    public class FilesListView : ListView
    {
        /// <summary>
        /// Displays a list of files along with the file type icons.
        /// </summary>
        public FilesListView()
        {
            InitializeComponent();

            // The image lists are built in code rather than by the designer. LargeImageList serves
            // the Tile and LargeIcon views, and SmallImageList serves the List and Details views.
            m_ilstLargeIcons = new ImageList();
            m_ilstLargeIcons.ColorDepth = ColorDepth.Depth32Bit;
            m_ilstLargeIcons.ImageSize = new System.Drawing.Size(32, 32);
            m_ilstSmallIcons = new ImageList();
            m_ilstSmallIcons.ColorDepth = ColorDepth.Depth32Bit;
            m_ilstSmallIcons.ImageSize = new System.Drawing.Size(16, 16);
            LargeImageList = m_ilstLargeIcons;
            SmallImageList = m_ilstSmallIcons;
            // These tags rely on the designer order of the menu items: Tiles, Icons, List,
            // Details.
            cmsFilesView.Items[0].Tag = View.Tile;
            cmsFilesView.Items[1].Tag = View.LargeIcon;
            cmsFilesView.Items[2].Tag = View.List;
            cmsFilesView.Items[3].Tag = View.Details;
            ContextMenuStrip = cmsFilesView;
        }

        public ContextMenuStrip FilesViewMenu
        {
            get { return cmsFilesView; }
            // Setting this replaces only the field; the control's ContextMenuStrip stays the menu
            // assigned in the constructor.
            set { cmsFilesView = value; }
        }

        /// <summary>
        /// Loads the list of files contained in the supplied folder.
        /// </summary>
        /// <param name="folder"></param>
        public void LoadFilesFromFolder(string folder)
        {
            try
            {
                // A missing folder empties the list but leaves the image lists as they were.
                if (!Directory.Exists(folder))
                {
                    Items.Clear();
                    return;
                }
                DirectoryInfo objDirectory = new DirectoryInfo(folder);
                FileInfo[] aFiles = objDirectory.GetFiles();

                Items.Clear();
                m_ilstLargeIcons.Images.Clear();
                m_ilstSmallIcons.Images.Clear();
                ListViewItem[] items;
                items = new ListViewItem[aFiles.Length];
                for (int i = 0; i < aFiles.Length; i++)
                {
                    string strFile = Path.GetFileName(aFiles[i].Name);
                    string sExt = Path.GetExtension(aFiles[i].Extension);
                    items[i] = new ListViewItem(strFile);
                    items[i].Tag = aFiles[i];
                    // Icons are requested in their open state. ShellIcons.GetIcon throws when it
                    // cannot resolve the path, and the catch below turns that into an empty list.
                    m_ilstLargeIcons.Images.Add(strFile, ShellIcons.GetIcon(aFiles[i].FullName, IconSize.Large, true));
                    m_ilstSmallIcons.Images.Add(strFile, ShellIcons.GetIcon(aFiles[i].FullName, IconSize.Small, true));
                    items[i].ImageKey = strFile;
                    // Rounds up to whole kilobytes: 0 bytes shows 0 KB, 1 byte shows 1 KB, and
                    // 1,025 bytes shows 2 KB.
                    items[i].SubItems.Add(((aFiles[i].Length + 1023) / 1024).ToString() + " KB");
                    items[i].SubItems.Add(aFiles[i].LastWriteTime.ToString());
                }
                // Items are added only after all icons are in the image lists, so each ImageKey
                // already resolves.
                Items.AddRange(items);
            }
            catch (Exception)
            {
                Items.Clear();
            }
        }

        private void FilesViewStyleMenuItemClick(object sender, EventArgs e)
        {
            // Clicking the style that is already checked does nothing.
            if (!(sender is ToolStripMenuItem) || ((ToolStripMenuItem)sender).Checked)
                return;

            try
            {
                // Unchecks every entry so that only the clicked one ends up checked.
                foreach (ToolStripMenuItem item in cmsFilesView.Items)
                    item.Checked = false;

                ToolStripMenuItem tsmiTag = (ToolStripMenuItem)sender;
                tsmiTag.Checked = true;
                Trace.Assert((tsmiTag.Tag != null) && (tsmiTag.Tag is View));
                View = (View)tsmiTag.Tag;
            }
            catch (Exception)
            {
            }
        }


        #region Designer Stuff

        private const string EXE_EXTENSION = "exe";
        /// <summary>
        /// Both lists are filled and cleared only by LoadFilesFromFolder, with file names as keys.
        /// </summary>
        private ImageList m_ilstLargeIcons;
        private ImageList m_ilstSmallIcons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.clName = new System.Windows.Forms.ColumnHeader();
            this.clSize = new System.Windows.Forms.ColumnHeader();
            this.clDateModified = new System.Windows.Forms.ColumnHeader();
            this.cmsFilesView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiFilesTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilesIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilesList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilesDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsFilesView.SuspendLayout();
            this.SuspendLayout();
            // 
            // clName
            // 
            this.clName.Text = "Name";
            this.clName.Width = 180;
            // 
            // clSize
            // 
            this.clSize.Text = "Size";
            this.clSize.Width = 101;
            // 
            // clDateModified
            // 
            this.clDateModified.Text = "Date Modified";
            this.clDateModified.Width = 85;
            // 
            // cmsFilesView
            // 
            this.cmsFilesView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFilesTiles,
            this.tsmiFilesIcons,
            this.tsmiFilesList,
            this.tsmiFilesDetails});
            this.cmsFilesView.Name = "cmsFilesView";
            this.cmsFilesView.Size = new System.Drawing.Size(124, 92);
            // 
            // tsmiFilesTiles
            // 
            this.tsmiFilesTiles.Name = "tsmiFilesTiles";
            this.tsmiFilesTiles.Size = new System.Drawing.Size(123, 22);
            this.tsmiFilesTiles.Text = "_Tiles";
            this.tsmiFilesTiles.Click += new System.EventHandler(this.FilesViewStyleMenuItemClick);
            // 
            // tsmiFilesIcons
            // 
            this.tsmiFilesIcons.Name = "tsmiFilesIcons";
            this.tsmiFilesIcons.Size = new System.Drawing.Size(123, 22);
            this.tsmiFilesIcons.Text = "_Icons";
            this.tsmiFilesIcons.Click += new System.EventHandler(this.FilesViewStyleMenuItemClick);
            // 
            // tsmiFilesList
            // 
            this.tsmiFilesList.Name = "tsmiFilesList";
            this.tsmiFilesList.Size = new System.Drawing.Size(123, 22);
            this.tsmiFilesList.Text = "_List";
            this.tsmiFilesList.Click += new System.EventHandler(this.FilesViewStyleMenuItemClick);
            // 
            // tsmiFilesDetails
            // 
            this.tsmiFilesDetails.Checked = true;
            this.tsmiFilesDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiFilesDetails.Name = "tsmiFilesDetails";
            this.tsmiFilesDetails.Size = new System.Drawing.Size(123, 22);
            this.tsmiFilesDetails.Text = "_Details";
            this.tsmiFilesDetails.Click += new System.EventHandler(this.FilesViewStyleMenuItemClick);
            // 
            // FilesListView
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clName,
            this.clSize,
            this.clDateModified});
            this.FullRowSelect = true;
            this.View = System.Windows.Forms.View.Details;
            this.cmsFilesView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader clName;
        private System.Windows.Forms.ColumnHeader clSize;
        private System.Windows.Forms.ColumnHeader clDateModified;
        private System.Windows.Forms.ContextMenuStrip cmsFilesView;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesTiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesIcons;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesList;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesDetails;

        #endregion // Designer Stuff
    }
}
