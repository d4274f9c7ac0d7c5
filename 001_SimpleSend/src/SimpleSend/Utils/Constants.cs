/*
 * Holds application-wide constants and a two-way map between display language names and culture
 * names. The static constructor fills the language-to-culture map and builds the reverse map from
 * it. Lookups, listing and availability checks only read these maps.
 */
using System;
using System.Collections.Generic;

namespace SimpleSend.Utils
{
    public static class Languages
    {
        private static Dictionary<string, string> m_dicLangToCulture = null;
        private static Dictionary<string, string> m_dicCultureToLang = null;
        
        static Languages()
        {
            m_dicLangToCulture = new Dictionary<string, string>();
            m_dicCultureToLang = new Dictionary<string, string>();
            // Adding a language needs only a line here, since the reverse map is derived below;
            // two languages sharing a culture would leave just the last one enumerated in the
            // reverse map.
            m_dicLangToCulture[Constants.LANG_ENGLISH] = "en-GB";
            m_dicLangToCulture[Constants.LANG_RUSSIAN] = "ru-RU";            
            foreach (string lang in m_dicLangToCulture.Keys)
            {                
                m_dicCultureToLang[m_dicLangToCulture[lang]] = lang;
            }            
        }

        /// <summary>
        /// Takes a culture name such as "ru-RU" and returns its language constant; an unknown
        /// culture throws KeyNotFoundException, so check IsCultureAvailable first when the input is
        /// not known.
        /// </summary>
        public static string GetLanguageByCultureName(string language)
        {
            return m_dicCultureToLang[language];
        }
        /// <summary>
        /// Takes a language constant, for example LANG_ENGLISH gives "en-GB"; an unknown name
        /// throws KeyNotFoundException.
        /// </summary>
        public static string GetCultureNameByLanguage(string cultureName)
        {
            return m_dicLangToCulture[cultureName];
        }
        public static string[] GetAvailableCultureNames()
        {
            // Copying into a new array keeps callers from changing the map; with the two entries
            // above, it returns "en-GB" and "ru-RU".
            string[] cultureNames = new string[m_dicCultureToLang.Keys.Count];
            m_dicCultureToLang.Keys.CopyTo(cultureNames, 0);
            return cultureNames;
        }
        public static bool IsCultureAvailable(string cultureName)
        {
            return m_dicCultureToLang.ContainsKey(cultureName);
        }
    }

    public static class Constants
    {
        public const string LANG_ENGLISH = "English";
        public const string LANG_RUSSIAN = "Ðóññêèé";
        public const string EXE_EXTENSION = ".exe"; 
        public const string MDB_EXTENSION = ".mdb";
        public const string ACCDB_EXTENSION = ".accdb";
        public const string TXT_EXTENSION = ".txt";
        public const string TIF_EXTENSION = ".tif";
        public const string PDF_EXTENSION = ".pdf";
        public const string SUBDIR_SIGN = "/R";
        public const string APPLICATION_LOG_FILE = "app.log";
        public const string LOCALIZER_RESOURCE_BASE_NAME = "SimpleSend.SimpleSendResource";
        public const string FTP_PROTOCOL = "ftp://";
        public const string HTTP_PROTOCOL = "http://";
        public const string HTTPS_PROTOCOL = "https://";
        public const int DEFAULT_EMAIL_SIZE_LIMIT = 1024;
        public const int DEFAULT_EMAIL_FILES_LIMIT = 1;
        public const string DNS = "DSN=";
        public const string FILE_DNS = "FileDSN=";
        /// <summary>
        /// The database file path is appended directly after "Data Source=" to form an OLE DB
        /// connection string.
        /// </summary>
        public const string ACCESS_PROVIDER = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        public const string ACCESS_2007_PROVIDER = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";
        public const int DEFAULT_FTP_PORT = 21;
        /// <summary>
        /// Year, month and day separated by dots, then a 24-hour time.
        /// </summary>
        public const string TRANSFER_LOG_TIME_FORMAT = "yyyy.MM.dd HH:mm:ss";
        public const string NEW_LINE = "\r\n";
        public const string TRANSFER_LOG_FILE = "temp.log";
		public const string CONFIG_FILE = "config.xml";
        public const string DEFAULT_SHEDULED_TASK_NAME = "SimpleSend Task ";
        public const string RUN_ARGUMENT = "/run";
        public const string DEFAULTINPUT = "%DEFAULTINPUT%";
        public const string DEFAULTOUTPUT = "%DEFAULTOUTPUT%";
        public const string DEFAULTLOG = "%DEFAULTLOG%";
        
        public const string TEMPLATE_FULL_TEXT = "%FULLTEXT%";

        public const string MANUAL_FILENAME = "SSManual.pdf";
        public const int MAX_NUMBER_OF_COMPONENTS = 150;
    }
}
