// Replacement for the Localization strings assembly (not available), with the texts that 002's
// BrowseForFolderDialog reads.
namespace Localization
{
    public static class Messages
    {
        public static string InputFolderName
        {
            get { return "Enter the name of the new folder:"; }
        }
    }

    public static class Captions
    {
        public static string Folder
        {
            get { return "Folder"; }
        }

        public static string BrowseForFolder
        {
            get { return "Browse For Folder"; }
        }
    }
}
