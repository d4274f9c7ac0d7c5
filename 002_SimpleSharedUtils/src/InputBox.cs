/*
 * Shows a prompt, a text box and OK and Cancel buttons as a fixed modal dialog. ShowDialog with
 * three arguments fills in the prompt, caption and default text, then shows it. The caller reads
 * InputText after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SimpleShared.Utils
{
    /// <summary>
    /// A small dialog asking for one line of text.
    /// </summary>
    public class InputBox : Form
    {
        private readonly Label lblPrompt = new Label();
        private readonly TextBox txtInput = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public InputBox()
        {
            lblPrompt.SetBounds(12, 12, 296, 20);
            txtInput.SetBounds(12, 36, 296, 20);
            btnOK.SetBounds(152, 68, 75, 23);
            btnCancel.SetBounds(233, 68, 75, 23);
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            // A button with a DialogResult closes the modal form with that result, so no click
            // handlers are needed.
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPrompt, txtInput, btnOK, btnCancel });
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 103);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
        }

        /// <summary>
        /// This is read after the dialog closes. After Cancel it still holds whatever was typed, so
        /// callers must check the returned result.
        /// </summary>
        public string InputText
        {
            get { return txtInput.Text; }
        }

        public DialogResult ShowDialog(string sPrompt, string sCaption, string sDefaultText)
        {
            lblPrompt.Text = sPrompt;
            Text = sCaption;
            txtInput.Text = sDefaultText;
            return ShowDialog();
        }
    }
}
