using System;
using System.Windows.Forms;
using SimpleShared.Utils;

namespace SimpleShared.Example
{
    /// <summary>
    /// Opens the browse-for-folder dialog, where a folder is chosen or made with "Make New Folder",
    /// and prints the chosen path; exits with 1 when the dialog is cancelled.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main()
        {
            using (BrowseForFolderDialog dialog = new BrowseForFolderDialog())
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return 1;
                Console.WriteLine(dialog.SelectedPath);
                return 0;
            }
        }
    }
}
