/*
 * The page takes a CAutomailerOptions in SetOptions and copies it into the controls inside
 * LoadValues, so loading leaves the dirty flag as it was. The host calls VerifyOptions and then
 * UpdateOptions, which writes every control back into the same options object and clears the flag.
 * SetControlsState ties the enabled state of the SMTP and row boxes to three check boxes.
 * VerifyOptions uses that enabled state to decide which text boxes must be filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// Options page for an automailer: how the mails go out, the flag written back to each row,
	/// one mail per unique value of a column, and test mode.
	/// </summary>
	public class AutomailerOptionsControl : OptionsControlBase, IOptionsControl, ILocalizableForm
	{
		private CAutomailerOptions options;

		public AutomailerOptionsControl()
		{
			InitializeComponent();
			Localize();
		}

		#region IOptionsControl Members

		public void SetOptions(COptionsObject obj)
		{
			options = (CAutomailerOptions)obj;
			LoadValues(() =>
			{
				chkUseMAPI.Checked = options.UseMAPI;
				chkPrepareEMails.Checked = options.PrepareEMails;
				txtServer.Text = options.ServerName;
				txtPort.Text = options.PortNumber.ToString();
				chkUseSSL.Checked = options.UseSSL;
				txtUserName.Text = options.UserName;
				txtPassword.Text = options.Password;
				txtFrom.Text = options.From;
				chkUseHTML.Checked = options.UseHTML;
				chkUseFlagField.Checked = options.UseFlagField;
				txtFlagField.Text = options.FlagField;
				txtChangedValue.Text = options.ChangedValue;
				chkSendOnUniqueValues.Checked = options.SendOnUniqueValues;
				txtUniqueValueColumn.Text = options.UniqueValueColumn;
				chkTestMode.Checked = options.TestMode;
				// Setting Checked to the value it already has raises no CheckedChanged, so the
				// enabled states are set here explicitly to match the loaded values. The MarkDirty
				// inside is undone by LoadValues.
				SetControlsState(null, null);
			});
		}

		public void SetBusinessObject(CBusinessObject bizObj)
		{
		}

		/// <summary>
		/// Requires VerifyOptions to have passed, so the port parses.
		/// </summary>
		public void UpdateOptions()
		{
			options.UseMAPI = chkUseMAPI.Checked;
			options.PrepareEMails = chkPrepareEMails.Checked;
			options.ServerName = txtServer.Text;
			options.PortNumber = int.Parse(txtPort.Text);
			options.UseSSL = chkUseSSL.Checked;
			options.UserName = txtUserName.Text;
			options.Password = txtPassword.Text;
			options.From = txtFrom.Text;
			options.UseHTML = chkUseHTML.Checked;
			options.UseFlagField = chkUseFlagField.Checked;
			options.FlagField = txtFlagField.Text;
			options.ChangedValue = txtChangedValue.Text;
			options.SendOnUniqueValues = chkSendOnUniqueValues.Checked;
			options.UniqueValueColumn = txtUniqueValueColumn.Text;
			options.TestMode = chkTestMode.Checked;
			// Raises StateChanged only if the page was dirty before.
			ResetDirty();
		}

		/// <summary>
		/// Checks the fields that are enabled: the server and its port when mail goes by SMTP,
		/// the flag field and the unique value column when they are used.
		/// </summary>
		/// <exception cref="ApplicationException">If a setting is missing or invalid.</exception>
		public void VerifyOptions()
		{
			// Enabled means the setting is in use. With MAPI checked, SetControlsState disables
			// the server box, so an empty server is accepted.
			if (txtServer.Enabled && txtServer.Text.Trim().Length == 0)
				throw new ApplicationException(Localizer.GetString("AutomailerOptionsControl_EnterServer"));
			// Accepts only whole numbers from 1 to 65535: "0", "70000" and "25a" all throw with
			// the port message.
			ParseNumber(txtPort, 1, 65535, "AutomailerOptionsControl_InvalidPort");
			if (txtFlagField.Enabled && txtFlagField.Text.Trim().Length == 0)
				throw new ApplicationException(Localizer.GetString("AutomailerOptionsControl_EnterFlagField"));
			if (txtUniqueValueColumn.Enabled && txtUniqueValueColumn.Text.Trim().Length == 0)
				throw new ApplicationException(Localizer.GetString("AutomailerOptionsControl_EnterUniqueValueColumn"));
		}

		#endregion

		public void Localize()
		{
			gbSending.Text = Localizer.GetString("AutomailerOptionsControl_Sending");
			chkUseMAPI.Text = Localizer.GetString("AutomailerOptionsControl_UseMAPI");
			chkPrepareEMails.Text = Localizer.GetString("AutomailerOptionsControl_PrepareEmails");
			lblServer.Text = Localizer.GetString("AutomailerOptionsControl_Server");
			lblPort.Text = Localizer.GetString("AutomailerOptionsControl_Port");
			chkUseSSL.Text = Localizer.GetString("AutomailerOptionsControl_UseSSL");
			lblUserName.Text = Localizer.GetString("AutomailerOptionsControl_UserName");
			lblPassword.Text = Localizer.GetString("AutomailerOptionsControl_Password");
			lblFrom.Text = Localizer.GetString("AutomailerOptionsControl_From");
			chkUseHTML.Text = Localizer.GetString("AutomailerOptionsControl_UseHTML");
			gbRows.Text = Localizer.GetString("AutomailerOptionsControl_Rows");
			chkUseFlagField.Text = Localizer.GetString("AutomailerOptionsControl_UseFlagField");
			lblChangedValue.Text = Localizer.GetString("AutomailerOptionsControl_ChangedValue");
			chkSendOnUniqueValues.Text = Localizer.GetString("AutomailerOptionsControl_SendOnUniqueValues");
			chkTestMode.Text = Localizer.GetString("AutomailerOptionsControl_TestMode");
		}

		/// <summary>
		/// The SMTP settings apply without MAPI, preparing only with it; each text box of the
		/// rows group goes with its check box.
		/// </summary>
		private void SetControlsState(object sender, EventArgs e)
		{
			bool bSMTP = !chkUseMAPI.Checked;
			// The chained assignment gives all six SMTP controls the same state. With MAPI on,
			// they are all disabled and only "prepare e-mails" is enabled.
			txtServer.Enabled = txtPort.Enabled = chkUseSSL.Enabled = txtUserName.Enabled = txtPassword.Enabled = txtFrom.Enabled = bSMTP;
			chkPrepareEMails.Enabled = !bSMTP;
			// The changed value box follows the flag check box too, but VerifyOptions only
			// requires the flag field itself.
			txtFlagField.Enabled = txtChangedValue.Enabled = chkUseFlagField.Checked;
			txtUniqueValueColumn.Enabled = chkSendOnUniqueValues.Checked;
			// A check box change counts as an edit. During SetOptions, LoadValues restores the
			// earlier flag.
			MarkDirty();
		}

		#region Designer

		private GroupBox gbSending, gbRows;
		private Label lblServer, lblPort, lblUserName, lblPassword, lblFrom, lblChangedValue;
		private TextBox txtServer, txtPort, txtUserName, txtPassword, txtFrom, txtFlagField, txtChangedValue, txtUniqueValueColumn;
		private CheckBox chkUseMAPI, chkPrepareEMails, chkUseSSL, chkUseHTML, chkUseFlagField, chkSendOnUniqueValues, chkTestMode;

		/// <summary>
		/// Only the three check boxes that enable other controls are wired to SetControlsState.
		/// Every other control just marks the page dirty. Child positions are relative to their
		/// group box.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			gbSending = new GroupBox { Bounds = new Rectangle(12, 12, 441, 186), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			chkUseMAPI = new CheckBox { AutoSize = true, Location = new Point(9, 20) };
			chkPrepareEMails = new CheckBox { AutoSize = true, Location = new Point(220, 20) };
			lblServer = new Label { Bounds = new Rectangle(9, 48, 100, 20) };
			txtServer = new TextBox { Bounds = new Rectangle(110, 45, 180, 20) };
			lblPort = new Label { Bounds = new Rectangle(300, 48, 50, 20) };
			txtPort = new TextBox { Bounds = new Rectangle(350, 45, 60, 20) };
			lblUserName = new Label { Bounds = new Rectangle(9, 74, 100, 20) };
			txtUserName = new TextBox { Bounds = new Rectangle(110, 71, 180, 20) };
			chkUseSSL = new CheckBox { AutoSize = true, Location = new Point(300, 73) };
			lblPassword = new Label { Bounds = new Rectangle(9, 100, 100, 20) };
			txtPassword = new TextBox { Bounds = new Rectangle(110, 97, 180, 20), UseSystemPasswordChar = true };
			lblFrom = new Label { Bounds = new Rectangle(9, 126, 100, 20) };
			txtFrom = new TextBox { Bounds = new Rectangle(110, 123, 180, 20) };
			chkUseHTML = new CheckBox { AutoSize = true, Location = new Point(9, 154) };
			gbSending.Controls.AddRange(new Control[] { chkUseMAPI, chkPrepareEMails, lblServer, txtServer, lblPort, txtPort, lblUserName, txtUserName,
				chkUseSSL, lblPassword, txtPassword, lblFrom, txtFrom, chkUseHTML });

			gbRows = new GroupBox { Bounds = new Rectangle(12, 204, 441, 110), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			chkUseFlagField = new CheckBox { Bounds = new Rectangle(9, 20, 200, 20) };
			txtFlagField = new TextBox { Bounds = new Rectangle(215, 20, 100, 20) };
			lblChangedValue = new Label { Bounds = new Rectangle(320, 23, 40, 20) };
			txtChangedValue = new TextBox { Bounds = new Rectangle(360, 20, 70, 20) };
			chkSendOnUniqueValues = new CheckBox { Bounds = new Rectangle(9, 48, 200, 20) };
			txtUniqueValueColumn = new TextBox { Bounds = new Rectangle(215, 48, 100, 20) };
			chkTestMode = new CheckBox { AutoSize = true, Location = new Point(9, 78) };
			gbRows.Controls.AddRange(new Control[] { chkUseFlagField, txtFlagField, lblChangedValue, txtChangedValue, chkSendOnUniqueValues, txtUniqueValueColumn, chkTestMode });

			foreach (CheckBox box in new[] { chkUseMAPI, chkUseFlagField, chkSendOnUniqueValues })
				box.CheckedChanged += SetControlsState;
			foreach (CheckBox box in new[] { chkPrepareEMails, chkUseSSL, chkUseHTML, chkTestMode })
				box.CheckedChanged += MarkDirtyHandler;
			foreach (TextBox box in new[] { txtServer, txtPort, txtUserName, txtPassword, txtFrom, txtFlagField, txtChangedValue, txtUniqueValueColumn })
				box.TextChanged += MarkDirtyHandler;

			Controls.AddRange(new Control[] { gbSending, gbRows });
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "AutomailerOptionsControl";
			Padding = new Padding(9);
			Size = new Size(465, 330);
			ResumeLayout(false);
		}

		#endregion
	}
}
