/*
 * Maps display language names to culture names and back, using a fixed table built once in the
 * static constructor. The reverse dictionary is derived from the forward one, so a pair added to
 * the first table works in both directions. Lookups with unknown keys throw KeyNotFoundException,
 * and IsCultureAvailable can be checked first.
 */
using System.Collections.Generic;

namespace SimpleShared.Utils
{
    public static class Languages
    {
        static Languages()
        {
            m_dicLangToCulture = new Dictionary<string, string>();
            m_dicCultureToLang= new Dictionary<string, string>();
            m_dicLangToCulture["English"] = "en-GB";
            m_dicLangToCulture["Russian"] = "ru-RU";
            foreach (string language in m_dicLangToCulture.Keys)
            {
                string cultureName = m_dicLangToCulture[language];
                m_dicCultureToLang[cultureName] = language;
            }
        }

        /// <summary>
        /// Takes a culture name despite the parameter name. For example, "ru-RU" returns "Russian".
        /// </summary>
        public static string GetLanguageByCultureName(string language)
        {
            return m_dicCultureToLang[language];
        }

        /// <summary>
        /// Takes a language name. For example, "English" returns "en-GB".
        /// </summary>
        public static string GetCultureNameByLanguage(string cultureName)
        {
            return m_dicLangToCulture[cultureName];
        }

        public static string[] GetAvailableCultureNames()
        {
            // The array follows the dictionary's key enumeration order.
            var result = new string[m_dicCultureToLang.Keys.Count];
            m_dicCultureToLang.Keys.CopyTo(result, 0);
            return result;
        }

        public static bool IsCultureAvailable(string cultureName)
        {
            return m_dicCultureToLang.ContainsKey(cultureName);
        }

        private static Dictionary<string, string> m_dicLangToCulture;
        private static Dictionary<string, string> m_dicCultureToLang;
    }
}
