/*
 * Loads a CFtpTransferOptions into a reconnection group and a remote-files group through
 * LoadValues, and writes them back in UpdateOptions once VerifyOptions has passed. The reconnect
 * type is stored as the combo box index. Changing it enables or disables the attempts and pause
 * boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleSend.Utils.Network;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// Options page for an FTP transfer: reconnection, what to do with remote files, stop files.
	/// </summary>
	public class FtpTransferOptionsControl : OptionsControlBase, IOptionsControl, ILocalizableForm
	{
		private CFtpTransferOptions options;

		public FtpTransferOptionsControl()
		{
			InitializeComponent();
			Localize();
		}

		#region IOptionsControl Members

		public void SetOptions(COptionsObject obj)
		{
			options = (CFtpTransferOptions)obj;
			LoadValues(() =>
			{
				// The index is the enum value cast to int, so the combo items must stay in enum
				// order, with manual at 0 and automatic at 1. The first load moves the index from
				// -1 and so raises ReconnectTypeChanged, which sets the enabled state of the
				// number boxes.
				cboReconnectType.SelectedIndex = (int)options.ReconectType;
				txtAttempts.Text = options.AttemptsNumber.ToString();
				txtSleepPeriod.Text = options.SleepPeriod.ToString();
				chkOverwriteOldRemote.Checked = options.OverwriteOldRemote;
				chkRemoveRemote.Checked = options.RemoveRemote;
				chkDownloadRemote.Checked = options.DownloadRemote;
				chkDownloadNewer.Checked = options.DownloadNewer;
				chkUseStopFiles.Checked = options.UseStopFiles;
			});
		}

		public void SetBusinessObject(CBusinessObject bizObj)
		{
		}

		/// <summary>
		/// Requires VerifyOptions to have passed, so the numbers parse.
		/// </summary>
		public void UpdateOptions()
		{
			// This is the reverse of the cast in SetOptions. It relies on the same item order.
			options.ReconectType = (CFtpBrowser.EFTPReconnectType)cboReconnectType.SelectedIndex;
			options.AttemptsNumber = int.Parse(txtAttempts.Text);
			options.SleepPeriod = int.Parse(txtSleepPeriod.Text);
			options.OverwriteOldRemote = chkOverwriteOldRemote.Checked;
			options.RemoveRemote = chkRemoveRemote.Checked;
			options.DownloadRemote = chkDownloadRemote.Checked;
			options.DownloadNewer = chkDownloadNewer.Checked;
			options.UseStopFiles = chkUseStopFiles.Checked;
			ResetDirty();
		}

		/// <exception cref="ApplicationException">The attempts are not a number from 1, or the pause not one from 0.</exception>
		public void VerifyOptions()
		{
			// The attempts are checked even when manual reconnection has disabled the box, so a
			// disabled box holding "0" still fails.
			ParseNumber(txtAttempts, 1, int.MaxValue, "FtpTransferOptionsControl_InvalidAttemptsNumber");
			// The upper bound is int.MaxValue / 1000 = 2147483, the largest value whose product
			// with 1000 still fits in an int.
			ParseNumber(txtSleepPeriod, 0, int.MaxValue / 1000, "FtpTransferOptionsControl_InvalidSleepPeriod");
		}

		#endregion

		public void Localize()
		{
			gbReconnect.Text = Localizer.GetString("FtpTransferOptionsControl_Reconnect");
			lblReconnectType.Text = Localizer.GetString("FtpTransferOptionsControl_ReconnectType");
			// The items are replaced by index, so the two placeholder items added in
			// InitializeComponent must exist first. That is why the constructor calls
			// InitializeComponent before Localize.
			cboReconnectType.Items[0] = Localizer.GetString("FtpTransferOptionsControl_ReconnectManual");
			cboReconnectType.Items[1] = Localizer.GetString("FtpTransferOptionsControl_ReconnectAutomatic");
			lblAttempts.Text = Localizer.GetString("FtpTransferOptionsControl_AttemptsNumber");
			lblSleepPeriod.Text = Localizer.GetString("FtpTransferOptionsControl_SleepPeriod");
			gbRemoteFiles.Text = Localizer.GetString("FtpTransferOptionsControl_RemoteFiles");
			chkOverwriteOldRemote.Text = Localizer.GetString("FtpTransferOptionsControl_OverwriteOldRemote");
			chkRemoveRemote.Text = Localizer.GetString("FtpTransferOptionsControl_RemoveRemote");
			chkDownloadRemote.Text = Localizer.GetString("FtpTransferOptionsControl_DownloadRemote");
			chkDownloadNewer.Text = Localizer.GetString("FtpTransferOptionsControl_DownloadNewer");
			chkUseStopFiles.Text = Localizer.GetString("FtpTransferOptionsControl_UseStopFiles");
		}

		/// <summary>
		/// Attempts and pause apply only to automatic reconnection.
		/// </summary>
		private void ReconnectTypeChanged(object sender, EventArgs e)
		{
			txtAttempts.Enabled = txtSleepPeriod.Enabled = cboReconnectType.SelectedIndex == (int)CFtpBrowser.EFTPReconnectType.Automatic;
			MarkDirty();
		}

		#region Designer

		private GroupBox gbReconnect, gbRemoteFiles;
		private Label lblReconnectType, lblAttempts, lblSleepPeriod;
		private ComboBox cboReconnectType;
		private TextBox txtAttempts, txtSleepPeriod;
		private CheckBox chkOverwriteOldRemote, chkRemoveRemote, chkDownloadRemote, chkDownloadNewer, chkUseStopFiles;

		/// <summary>
		/// Every check box made here marks the page dirty when it is toggled. Its text comes later
		/// from Localize.
		/// </summary>
		private CheckBox CheckBox(int y)
		{
			CheckBox box = new CheckBox { AutoSize = true, Location = new Point(9, y) };
			box.CheckedChanged += MarkDirtyHandler;
			return box;
		}

		/// <summary>
		/// chkUseStopFiles lies outside both groups, below gbRemoteFiles (which ends at y 252). Its
		/// left edge of 21 lines it up with the group's check boxes (group at 12 plus 9).
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AnchorStyles wide = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			gbReconnect = new GroupBox { Bounds = new Rectangle(12, 12, 441, 104), Anchor = wide };
			lblReconnectType = new Label { Bounds = new Rectangle(9, 24, 200, 20) };
			cboReconnectType = new ComboBox { Bounds = new Rectangle(215, 21, 150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
			cboReconnectType.Items.AddRange(new object[] { "_Manual", "_Automatic" });
			lblAttempts = new Label { Bounds = new Rectangle(9, 50, 200, 20) };
			txtAttempts = new TextBox { Bounds = new Rectangle(215, 47, 60, 20) };
			lblSleepPeriod = new Label { Bounds = new Rectangle(9, 76, 200, 20) };
			txtSleepPeriod = new TextBox { Bounds = new Rectangle(215, 73, 60, 20) };
			cboReconnectType.SelectedIndexChanged += ReconnectTypeChanged;
			txtAttempts.TextChanged += MarkDirtyHandler;
			txtSleepPeriod.TextChanged += MarkDirtyHandler;
			gbReconnect.Controls.AddRange(new Control[] { lblReconnectType, cboReconnectType, lblAttempts, txtAttempts, lblSleepPeriod, txtSleepPeriod });

			gbRemoteFiles = new GroupBox { Bounds = new Rectangle(12, 122, 441, 130), Anchor = wide };
			chkOverwriteOldRemote = CheckBox(22);
			chkRemoveRemote = CheckBox(46);
			chkDownloadRemote = CheckBox(70);
			chkDownloadNewer = CheckBox(94);
			gbRemoteFiles.Controls.AddRange(new Control[] { chkOverwriteOldRemote, chkRemoveRemote, chkDownloadRemote, chkDownloadNewer });
			chkUseStopFiles = CheckBox(262);
			chkUseStopFiles.Left = 21;

			Controls.AddRange(new Control[] { gbReconnect, gbRemoteFiles, chkUseStopFiles });
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "FtpTransferOptionsControl";
			Padding = new Padding(9);
			Size = new Size(465, 295);
			ResumeLayout(false);
		}

		#endregion
	}
}
