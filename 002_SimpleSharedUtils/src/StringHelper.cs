using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SimpleShared.Utils
{
    public class StringHelper
    {
        #region Regular expression for Like command
        /// <summary>
        /// Checks if string matches pattern.
        /// </summary>
        /// <param name="values">Source string.</param>
        /// <param name="pattern">Pattern.</param>
        /// <returns>True if matches pattern, false if not.</returns>
        public static bool StrLike(string values, string pattern)
        {
            // This is because if you have a file like "text.txt", it must not match "te*.t?", se we add "."
            if (!values.Contains("."))
            {
                // Appending a dot means a name without an extension can still match patterns like
                // "name.*", since ".*" then matches the added dot.
                values += ".";
            }

            // Escape first so dots and other regex characters in the pattern match literally, then
            // turn the escaped wildcards back into regex forms.
            pattern = Regex.Escape(pattern);
            pattern = pattern.Replace("\\*", ".*");
            // "?" becomes ".?", so it matches zero or one character: "te?t" matches both "test"
            // and "tet".
            pattern = pattern.Replace("\\?", ".?");
            // Anchored at both ends with \z, so the whole name must match, not just a part of it
            // or a line.
            pattern = "^" + pattern + @"\z";
            return Regex.Match(values, pattern).Success;
        }
        #endregion

        /// <summary>
        /// Returns sDefaultName followed by the lowest positive number not used by the given names,
        /// e.g. names "Task 1", "Task 3" with default "Task " give "Task 2".
        /// </summary>
        public static string GetNumerableName(string[] arNames, string sDefaultName)
        {
            // Collection to hold all numbers.
            List<int> arNumbers = new List<int>();

            // Parse and fill collection.
            for (int i = 0; i < arNames.Length; i++)
            {
                // Check if input is start of default name.
                if (arNames[i].StartsWith(sDefaultName))
                {
                    // Parse to get the rest.
                    string sRest = arNames[i].Substring(sDefaultName.Length, arNames[i].Length - sDefaultName.Length);

                    // Only a pure positive integer suffix counts, once; "Task 1a", "Task 0" and
                    // "Task -2" are ignored.
                    int iNumber;
                    // Try to parse number.
                    if (Int32.TryParse(sRest, out iNumber) && iNumber > 0 && !arNumbers.Contains(iNumber))
                    {
                        // If we are there -  rest is number, and it should be added existing numbers.
                        arNumbers.Add(iNumber);
                    }
                }
            }

            // Sort the collection.
            arNumbers.Sort();

            // Now, in sorted collection, find the minimum free number.
            for (int i = 1; i < arNumbers.Count + 1; i++)
            {
                // The numbers are distinct and positive, so the first place where i differs is the
                // lowest free number, e.g. {1,2,4} returns 3.
                if (i != arNumbers[i - 1])
                {
                    // Found it, returning it.
                    return sDefaultName + i.ToString();                    
                }
            }

            // There is no free number, so should add next to maximum number.
            int iNumberMax = (arNumbers.Count + 1);
            // With numbers 1..n all present the result is n+1; with an empty or null-free list of
            // no matches it is sDefaultName + "1".
            return sDefaultName + iNumberMax.ToString();
        }

        #region Replace simple strings (%TODAY%, %NOW%, %WINUSER% etc)
        /// <summary>
        /// Replaces simple strings with corresponding values.
        /// </summary>
        /// <param name="sSourceString">Source string.</param>
        /// <returns>Replaced values.</returns>
        public static string ReplaceSimpleIndexFolders(string sSourceString)
        {
            // Replace the %DEFAULTCONFIG%.
            sSourceString = sSourceString.Replace("%DEFAULTCONFIG%", RegSettings.Instance.DefaultConfigFolder);
            
            // Replace the %DEFAULTINPUT%.
            sSourceString = sSourceString.Replace(Constants.DEFAULTINPUT, RegSettings.Instance.DefaultInputFolder);

            // Replace the %DEFAULTOUTPUT%.
            sSourceString = sSourceString.Replace(Constants.DEFAULTOUTPUT, RegSettings.Instance.DefaultOutputFolder);

            // Replace the %DEFAULTLOG%.
            sSourceString = sSourceString.Replace(Constants.DEFAULTLOG, RegSettings.Instance.DefaultLogFolder);

            // Replace the %DEFAULTBACKUP%.
            sSourceString = sSourceString.Replace("%DEFAULTBACKUP%", RegSettings.Instance.DefaultBackupFolder);

            // Replace the %DEFAULTTEMP%.
            sSourceString = sSourceString.Replace("%DEFAULTTEMP%", RegSettings.Instance.DefaultTempFolder);

            // If it is relative path - should make absolute!
            if (!System.IO.Path.IsPathRooted(sSourceString))
            {
                // Relative results are resolved against the program folder, not the current
                // working directory.
                sSourceString = System.IO.Path.Combine(Application.StartupPath, sSourceString);
            }
            return sSourceString;
        }

        /// <summary>
        /// Date and time placeholders are expanded before the folder ones, so folder values
        /// containing such placeholders are not expanded.
        /// </summary>
        public static string ReplaceStrings(string sSourceString)
        {            
            // Replace simple strings.
            sSourceString = sSourceString.Replace(Constants.WINUSER, Environment.UserName);
            sSourceString = sSourceString.Replace(Constants.COMPUTER_NAME, Environment.MachineName);
            // DateTime.Now is read anew for each placeholder, so values can straddle a second or
            // midnight boundary within one call.
            sSourceString = sSourceString.Replace(Constants.TODAY, DateTime.Now.ToString("yyyy-MM-dd"));
            // Dots replace colons in the time because colons are not allowed in Windows file
            // names.
            sSourceString = sSourceString.Replace(Constants.NOW, DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss"));
            // Month, day, hour, minute and second are not zero-padded, e.g. March gives "3".
            sSourceString = sSourceString.Replace(Constants.MONTH, DateTime.Now.Month.ToString());
            sSourceString = sSourceString.Replace(Constants.DAY, DateTime.Now.Day.ToString());
            sSourceString = sSourceString.Replace(Constants.YEAR, DateTime.Now.Year.ToString());
            sSourceString = sSourceString.Replace(Constants.HOUR, DateTime.Now.Hour.ToString());            
            sSourceString = sSourceString.Replace(Constants.MINUTE, DateTime.Now.Minute.ToString());
            sSourceString = sSourceString.Replace(Constants.SECOND, DateTime.Now.Second.ToString());

            // Replace simple index folders.
            sSourceString = StringHelper.ReplaceSimpleIndexFolders(sSourceString);
                                           
            return sSourceString;
        }
        #endregion
    }
}
