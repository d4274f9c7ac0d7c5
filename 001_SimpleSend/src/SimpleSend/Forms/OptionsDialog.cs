using System;
using System.Drawing;
using System.Windows.Forms;

using SimpleSend.BLL;

namespace SimpleSend.Forms
{
	/// <summary>
	/// Hosts an options page; OK verifies the page and writes it into its options, and a refused
	/// value keeps the dialog open with its message.
	/// </summary>
	public class OptionsDialog : Form
	{
		private readonly IOptionsControl m_control;
		private readonly Button btnOK = new Button();
		private readonly Button btnCancel = new Button();

		public OptionsDialog(IOptionsControl control, string sComponentName)
		{
			m_control = control;
			UserControl page = (UserControl)control;
			Size pageSize = page.Size;
			// As wide as the page, so that docking it to the dialog moves no button.
			Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Size = new Size(pageSize.Width, 40) };
			btnOK.SetBounds(pageSize.Width - 168, 8, 75, 23);
			btnCancel.SetBounds(pageSize.Width - 87, 8, 75, 23);
			btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOK.Text = Localizer.GetString("MainForm_OK");
			btnCancel.Text = Localizer.GetString("MainForm_Cancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnOK.Click += OKClick;
			pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
			page.Dock = DockStyle.Fill;
			Controls.Add(page);
			Controls.Add(pnlButtons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(pageSize.Width, pageSize.Height + pnlButtons.Height);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = string.Format("{0} - {1}", Localizer.GetString("MainForm_AdvancedOptions"), sComponentName);
		}

		public IOptionsControl OptionsControl
		{
			get { return m_control; }
		}

		private void OKClick(object sender, EventArgs e)
		{
			try
			{
				m_control.VerifyOptions();
				m_control.UpdateOptions();
				DialogResult = DialogResult.OK;
			}
			catch (ApplicationException ex)
			{
				ExceptionProcessor.Process(ex);
			}
		}
	}
}
