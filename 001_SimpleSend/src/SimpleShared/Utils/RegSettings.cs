/*
 * Reads and writes application settings kept in the Windows registry, through one shared
 * RegSettings instance reached via Instance. Each property maps to a value under
 * Software\<app>\<section>: registration, debug, folder and misc values sit in HKEY_LOCAL_MACHINE,
 * and mail and barcode warning options sit in HKEY_CURRENT_USER. When the key or value is absent,
 * getters fall back to a coded default. Most getters cache what they read in a backing field, so
 * the registry is read once per instance, but the boolean CurrentUser options are reread on every
 * get. Setters update the field first and then write the value as a string, so a failed write
 * leaves the new value in memory only.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Simple.FileFunctions;

namespace SimpleShared.Utils
{
    /// <summary>
    /// There is no declared constructor, so callers can also create separate instances, each with
    /// its own cache. Instance returns the shared one.
    /// </summary>
    public class RegSettings
    {
        #region Singleton Pattern
        /// <summary>
        /// Holds the shared instance. It is volatile so that a thread seeing it non-null outside
        /// the lock also sees it fully constructed.
        /// </summary>
        private static volatile RegSettings instance;
        /// <summary>
        /// Lock object, used only while the shared instance is first created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Used by SMTPPass to encrypt the password on write and decrypt it on read.
        /// </summary>
        private Simple.FileFunctions.EncryptionUtility encryption = new Simple.FileFunctions.EncryptionUtility();
        private string _appName;
        private string _appSendName;
        private string _appUrlSupport;
        private string _appUrlMain;
        private string _appUrlOrder;
        private string _appUrlUpdate;
        private string _appEmailMain;
        private string _appEmailSupport;
        private string _appPhoneMain;
        private string _appPhoneSupport;

        private string _defaultConfigFolder;
        private string _defaultInputFolder;
        private string _defaultOutputFolder;
        private string _defaultLogFolder;
        private string _defaultBackupFolder;
        private string _defaultTempFolder;

        private string _adminPW;

        private bool _enableFileSending;
        private bool _showOpen;
        private int _burnAnno;
        private bool _extUpperCase;
        private bool _disableMaxRecs;
        private int _JPEGQuality;
        private bool _imprintFirstPage;
        private string _stopFile;
        private bool _OCRSaveZones;
        private bool _removeEmpty;
        private bool _PDFA;
        private bool _fastTwain;
        private bool _useDBStreams;
        private string _extractZones;
        private bool _imprintAnno;
        private bool _saveAllFirst;
        private string _sendServiceProject;
        private bool _useSMTP;

        private string _smtpServer;
        private int _smtpPort;
        private bool _smtpUseSSL;
        private bool _smtpUseHTML;
        private string _smtpUser;
        private string _smtpPass;
        private string _smtpFrom;
        private bool _debugSimpleSend;
        private string _sendDebugLog;

        private string _idFieldName;
        private bool _showCode128ChecksumWarning = true;
        private bool _showCode39Warning = true;
        private bool _showCode39ExtendedWarning = true;
        private bool _showCode39ChecksumWarning = true;

        public static RegSettings Instance
        {
            get
            {
                // Double-checked creation. The outer test skips the lock once instance exists, and
                // the inner test, run under the lock, stops two threads that both saw null from
                // each building an instance.
                if (instance == null)
                {
                    lock (syncRoot) 
                    {
                        if (instance == null) 
                        {
                            instance = new RegSettings();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        #region Registry Properties
        /// <summary>
        /// Name and SendName read HKLM\Software\SimpleIndex\Registration once. They default to
        /// "SimpleIndex" and "SimpleSend" when the value is missing or the key can't be read.
        /// </summary>
        public string Name
        {
            get
            {
                // Null means not loaded yet. An empty string read from the registry is cached and
                // not read again.
                if (_appName == null)
                {
                    _appName = LMGetStringSetting("SimpleIndex", "Registration", "OEMIndexName", "SimpleIndex");
                }
                return _appName;
            }
            set
            {
                // The field is set before the write, and LMSetStringSetting swallows errors.
                // Without rights to write under LocalMachine, the new name holds for this instance
                // only and is gone on the next start.
                _appName = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMIndexName", _appName);
            }
        }

        public string SendName
        {
            get
            {
                if (_appSendName == null)
                {
                    _appSendName = LMGetStringSetting("SimpleIndex", "Registration", "OEMSendName", "SimpleSend");
                }
                return _appSendName;
            }
            set
            {
                _appSendName = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMSendName", _appSendName);
            }
        }

        /// <summary>
        /// The four barcode warning flags live under HKCU\Software\SimpleCoverSheet\BarcodeSettings
        /// and default to "True".
        /// </summary>
        public bool ShowCode128ChecksumWarning
        {
            get
            {
                // This is reread on each get, so a value written by another process shows up at
                // once, and the field's initial true is always overwritten here. Convert.ToBoolean
                // accepts "True" or "False" in any letter case and throws FormatException for
                // other text, so a stored "1" makes this getter throw.
                _showCode128ChecksumWarning = Convert.ToBoolean(CUGetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode128ChecksumWarning", "True"));
                return _showCode128ChecksumWarning;
            }
            set
            {
                _showCode128ChecksumWarning = value;
                CUSetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode128ChecksumWarning", _showCode128ChecksumWarning.ToString());
            }
        }

        public bool ShowCode39Warning
        {
            get
            {
                _showCode39Warning = Convert.ToBoolean(CUGetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39Warning", "True"));
                return _showCode39Warning;
            }
            set
            {
                _showCode39Warning = value;
                CUSetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39Warning", _showCode39Warning.ToString());
            }
        }

        public bool ShowCode39ExtendedWarning
        {
            get
            {
                _showCode39ExtendedWarning = Convert.ToBoolean(CUGetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39ExtendedWarning", "True"));
                return _showCode39ExtendedWarning;
            }
            set
            {
                _showCode39ExtendedWarning = value;
                CUSetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39ExtendedWarning", _showCode39ExtendedWarning.ToString());
            }
        }

        public bool ShowCode39ChecksumWarning
        {
            get
            {
                _showCode39ChecksumWarning = Convert.ToBoolean(CUGetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39ChecksumWarning", "True"));
                return _showCode39ChecksumWarning;
            }
            set
            {
                _showCode39ChecksumWarning = value;
                CUSetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode39ChecksumWarning", _showCode39ChecksumWarning.ToString());
            }
        }

        /// <summary>
        /// DebugSend lives under HKLM\Software\SimpleSend\Debug and defaults to "False".
        /// </summary>
        public bool SendDebug
        {
            get
            {
                // Only a true value acts as a cache: once true, it is returned without reading.
                // While false, every get reads the registry again, so debugging switched on
                // elsewhere is noticed, but switching it off is not seen by this instance.
                if (_debugSimpleSend)
                {
                    return _debugSimpleSend;
                }
                _debugSimpleSend = Convert.ToBoolean(LMGetStringSetting("SimpleSend", "Debug", "DebugSend", "False"));

                return _debugSimpleSend;
            }
            set
            {
                _debugSimpleSend = value;
                LMSetStringSetting("SimpleSend", "Debug", "DebugSend", _debugSimpleSend.ToString());
            }
        }

        public string SendDebugLog
        {
            get
            {
                if (_sendDebugLog == null)
                {
                    // The empty default means no log file is configured, so callers get "" rather
                    // than null.
                    _sendDebugLog = LMGetStringSetting("SimpleSend", "Debug", "LogFile", "");
                }

                return _sendDebugLog;
            }
            set
            {
                _sendDebugLog = value;
                LMSetStringSetting("SimpleSend", "Debug", "LogFile", _sendDebugLog);
            }
        }

        /// <summary>
        /// URLSupport through PhoneSupport share one pattern: a LocalMachine value under
        /// SimpleIndex\Registration, read once and cached, with a coded default. Each setter writes
        /// back under the same value name.
        /// </summary>
        public string URLSupport
        {
            get
            {
                if(_appUrlSupport == null)
                {
                    _appUrlSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLSupport", "http://www.vendor.example/support.asp");
                }
                return _appUrlSupport;
            }
            set
            {
                _appUrlSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLSupport", _appUrlSupport);
            }
        }

        public string URLMain
        {
            get
            {
                if(_appUrlMain == null)
                {
                    _appUrlMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLMain", "http://www.vendor.example/");
                }
                return _appUrlMain;
            }
            set
            {
                _appUrlMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLMain", _appUrlMain);
            }
        }

        public string URLOrder
        {
            get
            {
                if(_appUrlOrder == null)
                {
                    _appUrlOrder = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLOrder", "http://www.vendor.example/FindDealer.asp");
                }
                return _appUrlOrder;
            }
            set
            {
                _appUrlOrder = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLOrder", _appUrlOrder);
            }
        }

        public string URLUpdate
        {
            get
            {
                if(_appUrlUpdate == null)
                {
                    _appUrlUpdate = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLUpdate", "http://www.vendor.example/upgrade.asp");
                }
                return _appUrlUpdate;
            }
            set
            {
                _appUrlUpdate = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLUpdate", _appUrlUpdate);
            }
        }

        public string EmailMain
        {
            get
            {
                if(_appEmailMain == null)
                {
                    _appEmailMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMEMailMain", "info@vendor.example");
                }
                return _appEmailMain;
            }
            set
            {
                _appEmailMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMEMailMain", _appEmailMain);
            }
        }

        public string EmailSupport
        {
            get
            {
                if(_appEmailSupport == null)
                {
                    _appEmailSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMEMailSupport", "support@vendor.example");
                }
                return _appEmailSupport;
            }
            set
            {
                _appEmailSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMEMailSupport", _appEmailSupport);
            }
        }

        public string PhoneMain
        {
            get
            {
                if(_appPhoneMain == null)
                {
                    _appPhoneMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMPhoneMain", "(555)555-0100");
                }
                return _appPhoneMain;
            }
            set
            {
                _appPhoneMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMPhoneMain", _appPhoneMain);
            }
        }

        public string PhoneSupport
        {
            get
            {
                if(_appPhoneSupport == null)
                {
                    _appPhoneSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMPhoneSupport", "(555)555-0199");
                }
                return _appPhoneSupport;
            }
            set
            {
                _appPhoneSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMPhoneSupport", _appPhoneSupport);
            }
        }

        //Send Prefs

        public bool UseSMTP
        {
            // Reread on every get from HKCU\Software\SimpleSend\MailOptions, with a default of
            // "false". The field is written here but never used as a cache.
            get
            {
                _useSMTP = Convert.ToBoolean(CUGetStringSetting("SimpleSend", "MailOptions", "UseSMTP", "false"));
                return _useSMTP;
            }
            set
            {
                _useSMTP = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "UseSMTP", _useSMTP.ToString());
            }
        }

        /// <summary>
        /// Read once from MailOptions\Server; an empty string means no server is stored.
        /// </summary>
        public string SMTPServer
        {
            get
            {
                if (_smtpServer == null)
                {
                    _smtpServer = CUGetStringSetting("SimpleSend", "MailOptions", "Server", "");
                }

                return _smtpServer;
            }
            set
            {
                _smtpServer = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "Server", _smtpServer);
            }
        }

        public int SMTPPort
        {
            get
            {
                // 0 doubles as "not loaded", so a stored port of 0 causes a fresh read on each
                // get.
                if (_smtpPort == 0)
                {
                    // A missing value yields 25. int.Parse throws on text that isn't a whole
                    // number, so a stored empty or "abc" Port makes this getter throw.
                    _smtpPort = int.Parse(CUGetStringSetting("SimpleSend", "MailOptions", "Port", "25"));
                }

                return _smtpPort;
            }
            set
            {
                _smtpPort = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "Port", _smtpPort.ToString());
            }
        }

        /// <summary>
        /// UseSSL and UseHTML follow UseSMTP: they are reread from MailOptions on each get and
        /// written as "True" or "False".
        /// </summary>
        public bool UseSSL
        {
            get
            {
                _smtpUseSSL = Convert.ToBoolean(CUGetStringSetting("SimpleSend", "MailOptions", "UseSSL", "false"));

                return _smtpUseSSL;
            }
            set
            {
                _smtpUseSSL = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "UseSSL", _smtpUseSSL.ToString());
            }
        }

        public bool UseHTML
        {
            get
            {
                _smtpUseHTML = Convert.ToBoolean(CUGetStringSetting("SimpleSend", "MailOptions", "UseHTML", "false"));

                return _smtpUseHTML;
            }
            set
            {
                _smtpUseHTML = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "UseHTML", _smtpUseHTML.ToString());
            }
        }

        /// <summary>
        /// User, like Server and From, is read once and then served from the field.
        /// </summary>
        public string SMTPUser
        {
            get
            {
                if (_smtpUser == null)
                {
                    _smtpUser = CUGetStringSetting("SimpleSend", "MailOptions", "User", "");
                }

                return _smtpUser;
            }
            set
            {
                _smtpUser = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "User", _smtpUser);
            }
        }

        /// <summary>
        /// Cached after the first read like the other mail strings, so the decrypt step runs at
        /// most once per instance.
        /// </summary>
        public string SMTPPass
        {
            get
            {
                if (_smtpPass == null)
                {
                    try
                    {
                        // The stored text goes to Decrypt first. If Decrypt throws, the catch
                        // reads the value again and keeps it as stored, so a password saved as
                        // plain text is still returned. A missing value reaches Decrypt as an
                        // empty string.
                        _smtpPass = encryption.Decrypt(CUGetStringSetting("SimpleSend", "MailOptions", "Pass", ""));
                    }
                    catch
                    {
                        // not encrypted
                        _smtpPass = CUGetStringSetting("SimpleSend", "MailOptions", "Pass", "");
                    }
                }

                return _smtpPass;
            }
            set
            {
                _smtpPass = value;
                // The plain password is cached, and only its encrypted form is written. After a
                // set, the next get returns the cached plain text without decrypting.
                CUSetStringSetting("SimpleSend", "MailOptions", "Pass", encryption.Encrypt(_smtpPass));
            }
        }

        public string SMTPFrom
        {
            get
            {
                if (_smtpFrom == null)
                {
                    _smtpFrom = CUGetStringSetting("SimpleSend", "MailOptions", "From", "");
                }

                return _smtpFrom;
            }
            set
            {
                _smtpFrom = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "From", _smtpFrom);
            }
        }

        //Folders
        public string DefaultConfigFolder
        {
            get
            {
                if (_defaultConfigFolder == null)
                {
                    // With no Config value stored, the default is <startup>\Configs; for example,
                    // a StartupPath of C:\App gives C:\App\Configs.
                    _defaultConfigFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Config", StartupPath + "\\Configs");
                }
                return _defaultConfigFolder;
            }
            set
            {
                _defaultConfigFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Config", _defaultConfigFolder);
            }
        }

        public string DefaultInputFolder
        {
            get
            {
                if (_defaultInputFolder == null)
                {
                    // With the DefaultConfigFolder present on disk the default becomes
                    // <config>\Input rather than <startup>\Configs\Input. The same rule holds for the
                    // Output, Log and Backup folders below.
                    if (Directory.Exists(DefaultConfigFolder))
                    {
                        // A stored Input value wins in either branch; the Directory.Exists test
                        // only picks the default. For example, with StartupPath C:\App and Config
                        // stored as D:\Cfg, D:\Cfg being present gives D:\Cfg\Input, and D:\Cfg
                        // being absent gives C:\App\Configs\Input.
                        _defaultInputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Input", DefaultConfigFolder + "\\Input");
                    }
                    else
                    {
                        _defaultInputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Input", StartupPath + "\\Configs\\Input");
                    }
                }
                return _defaultInputFolder;
            }
            set
            {
                _defaultInputFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Input", _defaultInputFolder);
            }
        }

        public string DefaultOutputFolder
        {
            get
            {
                if (_defaultOutputFolder == null)
                {
                    // DefaultConfigFolder is read here and again inside the branch; after its
                    // first load both reads come from its cached field.
                    if (Directory.Exists(DefaultConfigFolder))
                    {
                        _defaultOutputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Output", DefaultConfigFolder + "\\Output");
                    }
                    else
                    {
                        _defaultOutputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Output", StartupPath + "\\Configs\\Output");
                    }
                }
                return _defaultOutputFolder;
            }
            set
            {
                _defaultOutputFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Output", _defaultOutputFolder);
            }
        }

        public string DefaultLogFolder
        {
            get
            {
                if (_defaultLogFolder == null)
                {
                    if (Directory.Exists(DefaultConfigFolder))
                    {
                        // The default folder ends in \Logs, while the registry value name is Log.
                        _defaultLogFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Log", DefaultConfigFolder + "\\Logs");
                    }
                    else
                    {
                        _defaultLogFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Log", StartupPath + "\\Configs\\Logs");
                    }
                }
                return _defaultLogFolder;
            }
            set
            {
                _defaultLogFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Log", _defaultLogFolder);
            }
        }

        public string DefaultBackupFolder
        {
            get
            {
                if (_defaultBackupFolder == null)
                {
                    if (Directory.Exists(DefaultConfigFolder))
                    {
                        _defaultBackupFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Backup", DefaultConfigFolder + "\\Backup");
                    }
                    else
                    {
                        // Once cached, these folders stay fixed. Setting DefaultConfigFolder later
                        // does not move an Input, Output, Log or Backup folder this instance has
                        // already read.
                        _defaultBackupFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Backup", StartupPath + "\\Configs\\Backup");
                    }
                }
                return _defaultBackupFolder;
            }
            set
            {
                _defaultBackupFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Backup", _defaultBackupFolder);
            }
        }

        public string DefaultTempFolder
        {
            get
            {
                if (_defaultTempFolder == null)
                {
                    // Temp ignores DefaultConfigFolder and defaults to <startup>\Temp, beside the
                    // Configs folder rather than inside it.
                    _defaultTempFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Temp", StartupPath + "\\Temp");
                }
                return _defaultTempFolder;
            }
            set
            {
                _defaultTempFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Temp", _defaultTempFolder);
            }
        }

        //Misc
        public string StopFileName
        {
            get
            {
                if (_stopFile == null)
                {
                    // Stored under HKLM\Software\SimpleIndex\Misc, as are SendServiceProject and
                    // IDFieldName, with "stopfile.txt" as the default.
                    _stopFile = LMGetStringSetting("SimpleIndex", "Misc", "StopFile", "stopfile.txt");
                }
                return _stopFile;
            }
            set
            {
                _stopFile = value;
                LMSetStringSetting("SimpleIndex", "Misc", "StopFile", _stopFile);
            }
        }

        public string SendServiceProject
        {
            get
            {
                if (_sendServiceProject == null)
                {
                    // string.Empty stands for no project configured, and it is cached like any
                    // other value.
                    _sendServiceProject = LMGetStringSetting("SimpleIndex", "Misc", "SendServiceProject", string.Empty);
                }

                return _sendServiceProject;
            }
            set
            {
                _sendServiceProject = value;
                LMSetStringSetting("SimpleIndex", "Misc", "SendServiceProject", _sendServiceProject);
            }
        }

        public string IDFieldName
        {
            get
            {
                if (_idFieldName == null)
                {
                    _idFieldName = LMGetStringSetting("SimpleIndex", "Misc", "IDFieldName", string.Empty);
                }

                return _idFieldName;
            }
            set
            {
                _idFieldName = value;
                LMSetStringSetting("SimpleIndex", "Misc", "IDFieldName", _idFieldName);
            }
        }

        #endregion

        #region Registry Methods
        /// <summary>
        /// Reads a CurrentUser value as text, returning "" when the key or value is absent. Values
        /// of other registry types come back through their ToString. Unlike the LocalMachine
        /// readers, there is no try, so an exception from opening or reading reaches the caller.
        /// </summary>
        public string CUGetStringSetting(string sAppName, string sSection, string sKey)
        {
            using RegistryKey AppKey = Registry.CurrentUser.OpenSubKey(@"Software\" + sAppName + @"\" + sSection);

            if (AppKey == null)
            {
                return "";
            }
            else
            {
                return AppKey.GetValue(sKey, "").ToString();
            }
        }

        /// <summary>
        /// Same as the three-argument overload, but returns sDefault when the key or value is
        /// absent. For example, ("SimpleSend", "MailOptions", "Port", "25") opens
        /// HKCU\Software\SimpleSend\MailOptions and returns its Port value, or "25" if there is
        /// none.
        /// </summary>
        public string CUGetStringSetting(string sAppName, string sSection, string sKey, string sDefault)
        {
            using RegistryKey AppKey = Registry.CurrentUser.OpenSubKey(@"Software\" + sAppName + @"\" + sSection);

            if (AppKey == null)
            {
                return sDefault;
            }
            else
            {
                return AppKey.GetValue(sKey, sDefault).ToString();
            }
        }

        /// <summary>
        /// Writes a CurrentUser value as a string under Software\&lt;app&gt;\&lt;section&gt;.
        /// </summary>
        public void CUSetStringSetting(string sAppName, string sSection, string sKey, string sValue)
        {
            // Any exception is swallowed, so callers can't tell whether the value was written.
            try
            {
                // Opened, or created when missing, and closed when the method returns.
                using RegistryKey AppKey = Registry.CurrentUser.OpenSubKey(@"Software\" + sAppName + @"\" + sSection, true) ?? Registry.CurrentUser.CreateSubKey(@"Software\" + sAppName + @"\" + sSection);
                // Passing a string stores a registry string value, replacing whatever was held
                // under that name before.
                AppKey.SetValue(sKey, sValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// LocalMachine reader without a default. It returns "" when the key or value is missing
        /// and also when opening or reading throws.
        /// </summary>
        public string LMGetStringSetting(string sAppName, string sSection, string sKey)
        {
            try
            {
                using RegistryKey AppKey = Registry.LocalMachine.OpenSubKey(@"Software\" + sAppName + @"\" + sSection);

                if (AppKey == null)
                {
                    return "";
                }
                else
                {
                    return AppKey.GetValue(sKey, "").ToString();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns sDefault for a missing key or value and for any exception, so callers can't tell
        /// a failed read from a stored value equal to the default.
        /// </summary>
        public string LMGetStringSetting(string sAppName, string sSection, string sKey, string sDefault)
        {
            try
            {
                using RegistryKey AppKey = Registry.LocalMachine.OpenSubKey(@"Software\" + sAppName + @"\" + sSection);

                if (AppKey == null)
                {
                    return sDefault;
                }
                else
                {
                    return AppKey.GetValue(sKey, sDefault).ToString();
                }
            }
            catch
            {
                return sDefault;
            }
        }

        /// <summary>
        /// Writing under HKEY_LOCAL_MACHINE can fail without sufficient rights. The catch then
        /// drops the error, after the calling property setter has already updated its field.
        /// </summary>
        public void LMSetStringSetting(string sAppName, string sSection, string sKey, string sValue)
        {
            try
            {
                // Opened, or created when missing, and closed when the method returns.
                using RegistryKey AppKey = Registry.LocalMachine.OpenSubKey(@"Software\" + sAppName + @"\" + sSection, true) ?? Registry.LocalMachine.CreateSubKey(@"Software\" + sAppName + @"\" + sSection);
                AppKey.SetValue(sKey, sValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Directory of the executing assembly, taken from its CodeBase URI rather than from the
        /// running process.
        /// </summary>
        private string StartupPath
        {
            get
            {
                // Substring(6) drops the first six characters of the directory string derived from
                // the CodeBase URI, removing the leading file scheme text so that a plain folder
                // path remains.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Substring(6);
            }
        }
        #endregion
    }
}
