using System.Drawing;
using System.Windows.Forms;

namespace SimpleSend.Forms
{
	/// <summary>
	/// The caption bar that heads each step of a component form, as the designer draws it in
	/// FTPTransferForm and FileSyncForm.
	/// </summary>
	internal class TitleLabel : Label
	{
		public TitleLabel(int x, int y, int width)
		{
			BackColor = SystemColors.ActiveCaption;
			ForeColor = SystemColors.ActiveCaptionText;
			BorderStyle = BorderStyle.FixedSingle;
			Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			Bounds = new Rectangle(x, y, width, 17);
		}
	}
}
