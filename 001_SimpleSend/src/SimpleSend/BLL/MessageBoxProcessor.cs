/*
 * Shows Windows Forms message boxes whose text is looked up by key through Localizer; each
 * overload uses the localized MainForm_MessageBoxCaption string as the caption and returns the
 * button the user chose.
 */
using System;
using System.Windows.Forms;

namespace SimpleSend.BLL
{
    static class MessageBoxProcessor
    {
        public static DialogResult Show(string sMessageKey)
        {
            return System.Windows.Forms.MessageBox.Show(Localizer.GetString(sMessageKey), Localizer.GetString("MainForm_MessageBoxCaption"));
        }

        public static DialogResult Show(string sMessageKey, MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show(Localizer.GetString(sMessageKey), Localizer.GetString("MainForm_MessageBoxCaption"), buttons);
        }

        public static DialogResult Show(string sMessageKey, MessageBoxButtons buttons, string sDetails)
        {
            // The details are appended unlocalized on a new line below the message.
            return System.Windows.Forms.MessageBox.Show(Localizer.GetString(sMessageKey) + System.Environment.NewLine + sDetails, Localizer.GetString("MainForm_MessageBoxCaption"), buttons);
        }
    }
}
