/*
 * Maps the two supported display language names to culture names and back, using two dictionaries
 * filled once in the static constructor.
 */
using System;
using System.Collections.Generic;

namespace SimpleShared.Utils
{
    public static class Languages
    {
        static Dictionary<string, string> m_dicLangToCulture;
        static Dictionary<string, string> m_dicCultureToLang;

        /// <summary>
        /// The reverse map is built from the forward one, so a new pair only needs adding to
        /// m_dicLangToCulture. If two languages shared one culture, the one enumerated last would
        /// win in the reverse map.
        /// </summary>
        static Languages()
        {
            m_dicLangToCulture = new Dictionary<string, string>();
            m_dicCultureToLang = new Dictionary<string, string>();

            m_dicLangToCulture["English"] = "en-GB";
            m_dicLangToCulture["Русский"] = "ru-RU";

            foreach (string sCurLanguage in m_dicLangToCulture.Keys)
            {
                m_dicCultureToLang[m_dicLangToCulture[sCurLanguage]] = sCurLanguage;
            }

        }

        /// <summary>
        /// Looks up by culture name, so en-GB gives English. An unknown key throws
        /// KeyNotFoundException, so callers can check IsCultureAvailable first.
        /// </summary>
        public static string GetLanguageByCultureName(string language)
        {
            return m_dicCultureToLang[language];
        }

        /// <summary>
        /// Looks up by language name and throws KeyNotFoundException on an unknown one.
        /// </summary>
        public static string GetCultureNameByLanguage(string cultureName)
        {
            return m_dicLangToCulture[cultureName];
        }

        public static string[] GetAvailableCultureNames()
        {
            string[] cultureNames = new string[m_dicCultureToLang.Keys.Count];
            m_dicCultureToLang.Keys.CopyTo(cultureNames, 0);
            return cultureNames;
        }

        public static bool IsCultureAvailable(string cultureName)
        {
            return m_dicCultureToLang.ContainsKey(cultureName);
        }
    }
}
