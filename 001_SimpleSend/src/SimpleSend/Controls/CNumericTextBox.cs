using System.Windows.Forms;

namespace SimpleSend.Controls
{
	/// <summary>
	/// A text box that takes digits only, such as a port number.
	/// </summary>
	public class CNumericTextBox : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Pasted text keeps only its digits.
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e)
		{
			string sDigits = new string(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(Text, char.IsDigit)));
			if (sDigits != Text)
				Text = sDigits;
			else
				base.OnTextChanged(e);
		}
	}
}
