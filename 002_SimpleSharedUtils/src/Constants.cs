/*
 * Holds compile-time constants shared across the program: file extensions, file names,
 * connection-string and protocol prefixes, defaults, and percent-delimited markers that
 * StringHelper.ReplaceStrings and ReplaceSimpleIndexFolders swap for runtime values. Because these
 * are const, their values are copied into each calling assembly at build time, so changing one
 * means rebuilding every assembly that uses it.
 */
namespace SimpleShared.Utils
{
    public static class Constants
    {
        // Extensions.
        public const string EXE_EXTENSION       = ".exe";
        public const string MDB_EXTENSION       = ".mdb";
        public const string ACCDB_EXTENSION     = ".accdb";
        public const string TXT_EXTENSION       = ".txt";
        public const string TIF_EXTENSION       = ".tif";
        public const string PDF_EXTENSION       = ".pdf";
        public const string SUBDIR_SIGN         = @"/R";

        // File names.
        public const string APPLICATION_LOG_FILE    = "app.log";
        public const string LOCALIZER_RESOURCE_BASE_NAME = "SimpleSend.SimpleSendResource";
                
        // Routing constants declaration.
        public const string FTP_PROTOCOL    = "ftp://";
        public const string HTTP_PROTOCOL   = "http://";

        // Smtp constants.
        public const int DEFAULT_EMAIL_SIZE_LIMIT  = 1024;
        public const int DEFAULT_EMAIL_FILES_LIMIT = 1;

        // DNS provider string.
        public const string DNS             = "DSN=";
        /// <summary>
        /// Both prefixes end with "=", so the DSN name or DSN file path must follow directly to
        /// form a connection string.
        /// </summary>
        public const string FILE_DNS        = "FileDSN=";

        // Access providers.
        public const string ACCESS_PROVIDER     = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        /// <summary>
        /// The Jet 4.0 provider opens .mdb files, while .accdb files need the ACE 12.0 provider;
        /// each prefix expects the database path right after "Data Source=".
        /// </summary>
        public const string ACCESS_2007_PROVIDER= "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=";

        // FTP.
        public const int DEFAULT_FTP_PORT       = 21;

        // Transfer log formatting strings.
        public const string TRANSFER_LOG_TIME_FORMAT = "yyyy.MM.dd HH:mm:ss";
        /// <summary>
        /// A fixed CRLF pair, not Environment.NewLine.
        /// </summary>
        public const string NEW_LINE                 = "\r\n";
        public const string TRANSFER_LOG_FILE        = "temp.log";

        // Config file delcaration.
        public const string CONFIG_FILE = "config.xml";

        // Task scheduler default name.
        public const string DEFAULT_SHEDULED_TASK_NAME = "SimpleSend Task ";

        // Run argument.
        public const string RUN_ARGUMENT = "/run";

        // Replacing.
        public const string DEFAULTINPUT    = "%DEFAULTINPUT%";
        /// <summary>
        /// ReplaceSimpleIndexFolders swaps these markers and DEFAULTINPUT for the RegSettings
        /// folders, then roots a relative result at Application.StartupPath.
        /// </summary>
        public const string DEFAULTOUTPUT   = "%DEFAULTOUTPUT%";
        public const string DEFAULTLOG      = "%DEFAULTLOG%";

        // Template full text.
        public const string TEMPLATE_FULL_TEXT = "%FULLTEXT%";

        // Languages in application.
        public const string LANG_ENGLISH = "English";
        public const string LANG_RUSSIAN = "Ðóññêèé";

        // Manual file name.
        public const string MANUAL_FILENAME = "SSManual.pdf";

        // Simple replacing strings.
        public const string WINUSER         = "%WINUSER%";
        /// <summary>
        /// ReplaceStrings swaps these for Environment.UserName and Environment.MachineName.
        /// </summary>
        public const string COMPUTER_NAME   = "%COMPUTER%";

        // Date time.
        public const string TODAY   = "%TODAY%";
        /// <summary>
        /// TODAY becomes "yyyy-MM-dd" and NOW becomes "yyyy-MM-dd HH.mm.ss", with dots in the time
        /// part.
        /// </summary>
        public const string NOW     = "%NOW%";
        /// <summary>
        /// These become unpadded numbers, so March gives "3", not "03".
        /// </summary>
        public const string MONTH   = "%MONTH%";
        public const string DAY     = "%DAY%";
        public const string YEAR    = "%YEAR%";
        public const string HOUR    = "%HOUR%";
        public const string MINUTE  = "%MINUTE%";
        public const string SECOND  = "%SECOND%";

        public const int MAX_NUMBER_OF_COMPONENTS = 150;
    }
}
