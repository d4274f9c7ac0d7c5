// Replacement for Simple.FileFunctions (the maker's library, not available): string helpers,
// written from their callers and from the older in-project version in 002 (StringHelper.cs).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Simple.FileFunctions
{
    public static class Strings
    {
        /// <summary>
        /// Wildcard match of a whole file name: '*' is any run of characters, '?' at most one.
        /// A name without an extension is matched as "name." so that "name.*" takes it.
        /// </summary>
        public static bool StrLike(string values, string pattern)
        {
            if (!values.Contains("."))
                values += ".";
            string sRegex = Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".?");
            return Regex.IsMatch(values, "^" + sRegex + @"\z");
        }

        /// <summary>
        /// Returns sDefaultName followed by the lowest positive number no given name uses.
        /// </summary>
        public static string GetNumberedName(string[] arNames, string sDefaultName)
        {
            HashSet<int> used = new HashSet<int>();
            foreach (string sName in arNames)
            {
                int iNumber;
                if (sName.StartsWith(sDefaultName) && int.TryParse(sName.Substring(sDefaultName.Length), out iNumber))
                    used.Add(iNumber);
            }
            int iFree = 1;
            while (used.Contains(iFree))
                iFree++;
            return sDefaultName + iFree;
        }

        /// <summary>
        /// Expands %WINUSER%, %COMPUTER%, %TODAY% (yyyy-MM-dd), %NOW% (yyyy-MM-dd HH.mm.ss) and
        /// %YEAR%, %MONTH%, %DAY%, %HOUR%, %MINUTE%, %SECOND% (not zero-padded).
        /// </summary>
        public static string ReplaceDateTokens(string sSource)
        {
            if (string.IsNullOrEmpty(sSource))
                return sSource;
            DateTime now = DateTime.Now;
            return sSource.Replace("%WINUSER%", Environment.UserName)
                .Replace("%COMPUTER%", Environment.MachineName)
                .Replace("%TODAY%", now.ToString("yyyy-MM-dd"))
                .Replace("%NOW%", now.ToString("yyyy-MM-dd HH.mm.ss"))
                .Replace("%YEAR%", now.Year.ToString())
                .Replace("%MONTH%", now.Month.ToString())
                .Replace("%DAY%", now.Day.ToString())
                .Replace("%HOUR%", now.Hour.ToString())
                .Replace("%MINUTE%", now.Minute.ToString())
                .Replace("%SECOND%", now.Second.ToString());
        }
    }
}
