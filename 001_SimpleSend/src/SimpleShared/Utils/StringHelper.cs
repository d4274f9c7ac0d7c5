using System.IO;
using System.Windows.Forms;
using Simple.FileFunctions;

namespace SimpleShared.Utils
{
    /// <summary>
    /// Static helpers that pass string and path work to Simple.FileFunctions.
    /// </summary>
    public class StringHelper
    {
        public static bool StrLike(string values, string pattern)
        {
            return Simple.FileFunctions.Strings.StrLike(values, pattern);
        }

        public static string GetNumerableName(string[] arNames, string sDefaultName)
        {
            return Simple.FileFunctions.Strings.GetNumberedName(arNames, sDefaultName);
        }
        /// <summary>
        /// Don't want to change all of the calls to ReplaceXXX, so wrap this custom function
        /// in the existing call FolderHelper
        /// </summary>
        /// <param name="sSourceString"></param>
        /// <returns></returns>
        public static string ReplaceSimpleIndexFolders(string sSourceString)
        {
            // translate special folders
            sSourceString = Simple.FileFunctions.Folders.ReplaceDefaultSpecialFolders(sSourceString, "");
            // fix loacal path
            if (!string.IsNullOrEmpty(sSourceString) && !Path.IsPathRooted(sSourceString))
            {
                // A relative result is anchored to the executable's folder, e.g. "Logs" becomes
                // <startup>\Logs. Rooted paths are left as they are. A null or empty input comes
                // back unchanged.
                sSourceString = Path.Combine(Application.StartupPath, sSourceString);
            }
            return sSourceString;
        }

        public static string ReplaceStrings(string sSourceString)
        {
            // Date tokens are expanded first. Special-folder replacement and rooting then run on
            // the date-expanded text.
            return ReplaceSimpleIndexFolders(Simple.FileFunctions.Strings.ReplaceDateTokens(sSourceString));
        }
    }
}
