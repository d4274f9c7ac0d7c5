using System;
using System.ComponentModel;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// Options page for folder sync, holding a single stop-file setting with the same dirty
	/// tracking as the file set page.
	/// </summary>
	public class FileSyncOptionsControl : UserControl, IOptionsControl, IDirty, ILocalizableForm
	{
		#region Constructor
		public FileSyncOptionsControl()
		{
			InitializeComponent();
			Localize();
		}
		#endregion

		#region IOptionsControl Members
		public void SetOptions(COptionsObject obj)
		{
            // save current state
            bool oldState = m_isDirty;

            // Throws InvalidCastException if obj is not a CFileSyncOptions.
            options = (CFileSyncOptions)obj;
            cbUseStopFiles.Checked = options.UseStopFiles;

            // restore state, telling listeners if the loading changed it
            SetDirtyFlagState(oldState);
		}

		public void SetBusinessObject(CBusinessObject bizObj)
		{
		}

		private void MarkDirtyHandler(object sender, EventArgs e)
		{
			MarkDirty();
		}

		public void UpdateOptions()
		{
            // Clears the dirty flag after copying, so IsDirty is false until the next MarkDirty.
            options.UseStopFiles = this.cbUseStopFiles.Checked;
            // clear dirty flag
            ResetDirty();
		}

		/// <summary>
		/// A single checkbox cannot hold an inconsistent value, so nothing is thrown.
		/// </summary>
		public void VerifyOptions()
		{
		}
		#endregion

		#region ILocalizableForm Members
		public void Localize()
		{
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

		private void SetDirtyFlagState(bool isDirty)
		{
			bool oldState = m_isDirty;

			m_isDirty = isDirty;

			// Notifies only when the flag changes, so setting the same value twice raises no
			// event.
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
			if (StateChanged != null)
				StateChanged(this, e);
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Raise an event to notify that one of the state object may has been changed
		/// </summary>
		public event StateChangedHandler StateChanged;
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
        private CFileSyncOptions options;
        private bool m_isDirty;
        private IContainer components;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.gbStopFiles = new System.Windows.Forms.GroupBox();
            this.cbUseStopFiles = new System.Windows.Forms.CheckBox();
            this.gbStopFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStopFiles
            // 
            this.gbStopFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStopFiles.Controls.Add(this.cbUseStopFiles);
            this.gbStopFiles.Location = new System.Drawing.Point(12, 12);
            this.gbStopFiles.Name = "gbStopFiles";
            this.gbStopFiles.Padding = new System.Windows.Forms.Padding(6);
            this.gbStopFiles.Size = new System.Drawing.Size(441, 59);
            this.gbStopFiles.TabIndex = 11;
            this.gbStopFiles.TabStop = false;
            this.gbStopFiles.Text = "Stop Files";
            // 
            // cbUseStopFiles
            // 
            this.cbUseStopFiles.AutoSize = true;
            this.cbUseStopFiles.Location = new System.Drawing.Point(9, 22);
            this.cbUseStopFiles.Name = "cbUseStopFiles";
            this.cbUseStopFiles.Size = new System.Drawing.Size(213, 17);
            this.cbUseStopFiles.TabIndex = 8;
            this.cbUseStopFiles.Text = "Place stop files in destination directories";
            this.cbUseStopFiles.UseVisualStyleBackColor = true;
            this.cbUseStopFiles.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // FileSyncOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbStopFiles);
            this.Name = "FileSyncOptionsControl";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.Size = new System.Drawing.Size(465, 295);
            this.gbStopFiles.ResumeLayout(false);
            this.gbStopFiles.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private GroupBox gbStopFiles;
        private CheckBox cbUseStopFiles;
	}
}
