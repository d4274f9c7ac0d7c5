/*
 * Builds its one check box in the constructor and loads it from CWebDAVTransferOptions.UseSLL
 * through LoadValues, so showing the options does not mark the page dirty. UpdateOptions writes
 * the box back and clears the flag.
 */
using System.Drawing;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// Options page for a Web (WebDAV) transfer.
	/// </summary>
	public class WebDAVTransferOptionsControl : OptionsControlBase, IOptionsControl, ILocalizableForm
	{
		private CWebDAVTransferOptions options;
		private CheckBox chkUseSSL;

		public WebDAVTransferOptionsControl()
		{
			// The control is created here rather than in a designer method, so it exists before
			// Localize sets its text.
			chkUseSSL = new CheckBox { AutoSize = true, Location = new Point(21, 21) };
			chkUseSSL.CheckedChanged += MarkDirtyHandler;
			Controls.Add(chkUseSSL);
			Name = "WebDAVTransferOptionsControl";
			Padding = new Padding(9);
			Size = new Size(465, 295);
			Localize();
		}

		public void SetOptions(COptionsObject obj)
		{
			options = (CWebDAVTransferOptions)obj;
			LoadValues(() => chkUseSSL.Checked = options.UseSLL);
		}

		public void SetBusinessObject(CBusinessObject bizObj)
		{
		}

		public void UpdateOptions()
		{
			options.UseSLL = chkUseSSL.Checked;
			ResetDirty();
		}

		/// <summary>
		/// A single checkbox cannot hold an invalid value.
		/// </summary>
		public void VerifyOptions()
		{
		}

		public void Localize()
		{
			chkUseSSL.Text = Localizer.GetString("WebDAVTransferOptionsControl_UseSSL");
		}
	}
}
