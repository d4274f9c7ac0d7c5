/*
 * A WinForms user control that lets the user pick a fileset name from a drop-down list and add it
 * to, or remove it from, a list of filesets to transfer. When a directories list view is attached,
 * each successful add or remove writes a fresh list of the shown names into the selected directory
 * item's Tag, so each directory keeps its own fileset selection. SetFileSets refills the drop-down
 * and keeps the earlier choice where it still exists. The add and remove buttons are enabled
 * according to whether the drop-down and the list have entries. ItemAdded and ItemRemoved let the
 * host react after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using SimpleSend.BLL;

namespace SimpleSend.Controls;
/// <summary>
/// Allows the selection of filesets to be transferred
/// </summary>
public class FileSetControl : UserControl, SimpleSend.Forms.ILocalizableForm
{
    private ListView lvDirectories;
    private IContainer components;
    private Button btnAddFileset;
    private Button btnRemoveFileset;
    private ComboBox cboFileset;
    private ListView lvFileSets;
    private Label label1;
    private Label lblListCaption;
    private TableLayoutPanel tblButtons;
    private TableLayoutPanel tableLayoutPanel1;

    /// <summary>
    /// Constructs a new FileSetControl
    /// </summary>
    public FileSetControl ()
    {
        InitializeComponent ();

        // Localize writes to the button and label fields created by InitializeComponent, so it has
        // to run after it.
        this.Localize ();

        // The list starts empty, so there is nothing to remove yet.
        btnRemoveFileset.Enabled = false;

        lvFileSets.Sorting = SortOrder.Ascending;
        lvFileSets.Sort();
    }

    #region Public properties

    /// <summary>
    /// Gets / Sets the remove button
    /// </summary>
    public Button RemoveFileset
    {
        get { return btnRemoveFileset; }
        set { btnRemoveFileset = value; }
    }

    /// <summary>
    /// Gets / Sets the ComboBox containing all available filesets
    /// </summary>
    public ComboBox ComboBox
    {
        get { return cboFileset; }
        set { cboFileset = value; }
    }

    /// <summary>
    /// Gets / Sets the ListView of selected filesets
    /// </summary>
    public ListView ListView
    {
        get { return lvFileSets; }
        set { lvFileSets = value; }
    }

    /// <summary>
    /// Gets / Sets the ListView of directories. The filesets of the
    /// selected directory are stored in its Tag.
    /// </summary>
    public ListView Directories
    {
        // This may be left null. The click handlers then skip the directory check and the Tag
        // update.
        get { return lvDirectories; }
        set { lvDirectories = value; }
    }

    public List<string> CurrentFileSets {
        get {
            // A new list is built on each read, so changing the returned list does not touch the
            // list view.
            var res = new List<string> ();

            for (int i = 0; i < lvFileSets.Items.Count; i++) {
                res.Add (lvFileSets.Items[i].Text);
            }

            return res;
        }
        set {
            Trace.Assert (value != null);
            
            var filesets = value;

            // The setter replaces the list's contents wholesale and raises neither ItemAdded nor
            // ItemRemoved.
            lvFileSets.Clear();
            for(int i=0; i < filesets.Count; i++)
            {
                lvFileSets.Items.Add(filesets[i]);
            }

            btnRemoveFileset.Enabled = ListView.Items.Count != 0;
        }
    }

    /// <summary>
    /// Gets / sets the caption of the fileset list box
    /// </summary>
    public string ListCaption
    {
        get { return lblListCaption.Text; }
        set { lblListCaption.Text = value; }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Replaces the entries in the list of available filesets with the contents
    /// of the given list
    /// </summary>
    /// <param name="lstFileSetNames">List of filesets</param>
    public void SetFileSets(List<string> lstFileSetNames)
    {
        // Save the old text, because the items are going to be deleted
        string selectedItemCaption = ComboBox.Text;

        // Clearing the items also drops the selection, which is why the text was captured first.
        ComboBox.Items.Clear();
        ComboBox.Items.AddRange(lstFileSetNames.ToArray());

        // Restore the selection after this operation
        int newIndex = ComboBox.Items.IndexOf(selectedItemCaption);

        // Suppose the previous text is "B". If the new list is ["A","B"], index 1 is reselected.
        // If "B" is gone, index 0 ("A") is selected. If the list is empty, nothing is selected and
        // the add button is disabled.
        if (newIndex >= 0)
        {
            ComboBox.SelectedIndex = newIndex;
        }
        else if (ComboBox.Items.Count > 0)
        {
            ComboBox.SelectedIndex = 0;
        }

        // Disable the add button entirely if there are no filesets available to add
        btnAddFileset.Enabled = ComboBox.Items.Count != 0;
        btnRemoveFileset.Enabled = ListView.Items.Count != 0;
    }

    #endregion

    #region Public events

    public delegate void ItemAddedHandler(ListViewItem lvItem);
    public delegate void ItemRemovedHandler(ListViewItem lvItem);

    /// <summary>
    /// Fires whenever a new item has been added
    /// </summary>
    public event ItemAddedHandler ItemAdded;

    /// <summary>
    /// Fires whenever an item has been removed
    /// </summary>
    public event ItemRemovedHandler ItemRemoved;

    #endregion

    #region Event handlers

    /// <summary>
    /// An item has been added
    /// </summary>
    protected virtual void OnItemAdded(ListViewItem lvItem)
    {
        btnRemoveFileset.Enabled = true;

        if (ItemAdded != null)
        {
            ItemAdded(lvItem);
        }
    }

    /// <summary>
    /// An item has been removed
    /// </summary>
    protected virtual void OnItemRemoved(ListViewItem lvItem)
    {
        // Removing one of several items leaves the button enabled. It turns off only once the list
        // is empty.
        if (lvFileSets.Items.Count == 0)
        {
            btnRemoveFileset.Enabled = false;
        }

        if (ItemRemoved != null)
        {
            ItemRemoved(lvItem);
        }
    }

    /// <summary>
    /// User has clicked on add fileset
    /// </summary>
    private void btnAddFileset_Click(object sender, EventArgs e)
    {
        // No item has been selected in the destinations
        if (lvDirectories != null && lvDirectories.SelectedItems.Count == 0)
        {
            // With a directories view attached, a fileset can only be added for a selected
            // directory, because that directory's Tag receives the result.
            MessageBoxProcessor.Show("FileSetControl_SelectDestination");

            return;
        }
        
        ListViewItem lvItem = null;

        if (lvFileSets.Items.Count != 0)
        {
            // Looks for a whole-text match rather than a prefix match. The lookup runs only when
            // the list has items, so that start index 0 lies within the list.
            lvItem = lvFileSets.FindItemWithText(cboFileset.Text, false, 0, false);
        }

        if (lvItem == null)
        {
            lvItem = new ListViewItem(cboFileset.Text);
            lvItem.Name = cboFileset.Text;

            lvFileSets.Items.Add(lvItem);

            OnItemAdded(lvItem);
        }
        else
        {
            // A duplicate shows a message and returns before the Tag update, so the directory's
            // filesets stay as they were.
            MessageBoxProcessor.Show("EMailTransferForm_FilesetExists");

            return;
        }

        if (lvDirectories != null)
        {
            // Modify the set of filesets for this directory
            var curFilesets = this.CurrentFileSets;

            // The Tag receives a snapshot built by CurrentFileSets, not a live link to the list
            // view.
            lvDirectories.SelectedItems[0].Tag = curFilesets;
        }
    }

    /// <summary>
    /// User has clicked on remove fileset
    /// </summary>
    private void btnRemoveFileset_Click(object sender, EventArgs e)
    {
        if (lvFileSets.SelectedItems.Count > 0)
        {
            // Compensates for there being an unequal number of items as each item is removed
            for (int i = lvFileSets.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem removedItem = lvFileSets.SelectedItems[i];
                removedItem.Remove();
                OnItemRemoved(removedItem);
            }
            
            if (lvDirectories != null)
            {
                // Unlike the add handler, removal shows no message here and relies on a directory
                // still being selected.
                Trace.Assert(lvDirectories.SelectedItems.Count > 0);

                // Modify the set of filesets for this directory
                var curFilesets = this.CurrentFileSets;

                lvDirectories.SelectedItems[0].Tag = curFilesets;
            }
        }
    }

    private void lvFileSets_KeyDown(object sender, KeyEventArgs e)
    {
        // Ctrl-A selects all items
        if (e.Control && e.KeyCode == Keys.A)
        {
            // Ctrl-A selects every item only when the list allows multiple selection.
            if (lvFileSets.MultiSelect)
            {
                foreach (ListViewItem lvItem in lvFileSets.Items)
                {
                    lvItem.Selected = true;
                }
            }
        }
    }

    #endregion
    /// <summary>
    /// Replaces the designer texts with localized strings by key. It also overwrites any caption
    /// set earlier through ListCaption.
    /// </summary>
    public void Localize()
    {
        this.btnAddFileset.Text = Localizer.GetString ("FileSetControl_AddFileset");
        this.btnRemoveFileset.Text = Localizer.GetString ("FileSetControl_RemoveFileset");
        this.label1.Text = Localizer.GetString ("FileSetControl_Fileset");
        this.lblListCaption.Text = Localizer.GetString ("FileSetControl_FilesetToTransfer");
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The layout is a five-row table: the label, the combo box, the two-button row, the list
    /// caption, and the list filling the remaining height.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnAddFileset = new Button();
        this.btnRemoveFileset = new Button();
        this.cboFileset = new ComboBox();
        this.lvFileSets = new ListView();
        this.label1 = new Label();
        this.lblListCaption = new Label();
        this.tblButtons = new TableLayoutPanel();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.tblButtons.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnAddFileset
        // 
        this.btnAddFileset.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.btnAddFileset.Location = new Point(3, 3);
        this.btnAddFileset.Name = "btnAddFileset";
        this.btnAddFileset.Size = new Size(176, 23);
        this.btnAddFileset.TabIndex = 2;
        this.btnAddFileset.Text = "_Add fileset";
        this.btnAddFileset.UseVisualStyleBackColor = true;
        this.btnAddFileset.Click += new EventHandler(this.btnAddFileset_Click);
        // 
        // btnRemoveFileset
        // 
        this.btnRemoveFileset.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.btnRemoveFileset.Location = new Point(185, 3);
        this.btnRemoveFileset.Name = "btnRemoveFileset";
        this.btnRemoveFileset.Size = new Size(177, 23);
        this.btnRemoveFileset.TabIndex = 3;
        this.btnRemoveFileset.Text = "_Remove fileset";
        this.btnRemoveFileset.UseVisualStyleBackColor = true;
        this.btnRemoveFileset.Click += new EventHandler(this.btnRemoveFileset_Click);
        // 
        // cboFileset
        // 
        this.cboFileset.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.cboFileset.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboFileset.FormattingEnabled = true;
        this.cboFileset.Location = new Point(5, 25);
        this.cboFileset.Margin = new Padding(5, 3, 5, 3);
        this.cboFileset.Name = "cboFileset";
        this.cboFileset.Size = new Size(361, 21);
        this.cboFileset.TabIndex = 1;
        // 
        // lvFileSets
        // 
        this.lvFileSets.Dock = DockStyle.Fill;
        this.lvFileSets.FullRowSelect = true;
        this.lvFileSets.HideSelection = false;
        this.lvFileSets.Location = new Point(5, 105);
        this.lvFileSets.Margin = new Padding(5, 3, 5, 3);
        this.lvFileSets.Name = "lvFileSets";
        this.lvFileSets.Size = new Size(361, 330);
        this.lvFileSets.TabIndex = 5;
        this.lvFileSets.UseCompatibleStateImageBehavior = false;
        this.lvFileSets.View = View.List;
        this.lvFileSets.KeyDown += new KeyEventHandler(this.lvFileSets_KeyDown);
        // 
        // label1
        // 
        this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label1.AutoSize = true;
        this.label1.Location = new Point(3, 9);
        this.label1.Name = "label1";
        this.label1.Size = new Size(46, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "_Fileset:";
        // 
        // lblListCaption
        // 
        this.lblListCaption.AutoSize = true;
        this.lblListCaption.Location = new Point(3, 87);
        this.lblListCaption.Name = "lblListCaption";
        this.lblListCaption.Size = new Size(96, 13);
        this.lblListCaption.TabIndex = 4;
        this.lblListCaption.Text = "_Fileset to transfer:";
        // 
        // tblButtons
        // 
        this.tblButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.tblButtons.ColumnCount = 2;
        this.tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        this.tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        this.tblButtons.Controls.Add(this.btnRemoveFileset, 1, 0);
        this.tblButtons.Controls.Add(this.btnAddFileset, 0, 0);
        this.tblButtons.Location = new Point(3, 55);
        this.tblButtons.Name = "tblButtons";
        this.tblButtons.RowCount = 1;
        this.tblButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        this.tblButtons.Size = new Size(365, 29);
        this.tblButtons.TabIndex = 2;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.lvFileSets, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.lblListCaption, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.cboFileset, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.tblButtons, 0, 2);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 5;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new Size(371, 438);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // FileSetControl
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BorderStyle = BorderStyle.Fixed3D;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "FileSetControl";
        this.Size = new Size(371, 438);
        this.tblButtons.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
