// Replacement for Simple.FileFunctions (the maker's library, not available): folder helpers,
// written from their callers (SimpleShared.Utils.StringHelper, License) and 002's RegSettings.
using System;
using System.IO;
using Microsoft.Win32;

namespace Simple.FileFunctions
{
    public static class Folders
    {
        private static readonly string[] DefaultFolders = { "Config", "Input", "Output", "Log", "Backup", "Temp" };

        /// <summary>
        /// Replaces %DEFAULTCONFIG%, %DEFAULTINPUT%, %DEFAULTOUTPUT%, %DEFAULTLOG%, %DEFAULTBACKUP%
        /// and %DEFAULTTEMP% with the folders set under HKLM\Software\&lt;app&gt;\DefaultFolders
        /// (app "SimpleIndex" when none is given); a folder that is not set stays as its token.
        /// </summary>
        public static string ReplaceDefaultSpecialFolders(string sSource, string sAppName)
        {
            if (string.IsNullOrEmpty(sSource) || !sSource.Contains("%"))
                return sSource;
            string sKey = @"Software\" + (string.IsNullOrEmpty(sAppName) ? "SimpleIndex" : sAppName) + @"\DefaultFolders";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(sKey))
            {
                foreach (string sFolder in DefaultFolders)
                {
                    string sValue = key == null ? null : key.GetValue(sFolder) as string;
                    if (!string.IsNullOrEmpty(sValue))
                        sSource = sSource.Replace("%DEFAULT" + sFolder.ToUpperInvariant() + "%", sValue);
                }
            }
            return sSource;
        }

        /// <summary>
        /// Returns a folder for the given program under this user's application data, creating it.
        /// </summary>
        public static string GetWritableAppDataPath(string sAppName)
        {
            string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sAppName);
            Directory.CreateDirectory(sPath);
            return sPath;
        }
    }
}
