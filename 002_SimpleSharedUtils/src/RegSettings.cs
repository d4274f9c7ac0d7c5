/*
 * Reads and writes application settings in the Windows registry under Software\<app>\<section>,
 * exposed as properties of one shared instance reached through Instance. Branding, contact
 * details, default folders and other program-wide values go to the LocalMachine hive through the
 * LM helpers. Barcode warnings and mail options go to the CurrentUser hive through the CU helpers.
 * Most string properties read the registry once and cache the result in their field, while the
 * boolean properties reread it on every get. Setters update the field first and then write the
 * registry; a failed write is ignored, so the in-memory value can differ from what is stored.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using Simple.FileFunctions;

namespace SimpleShared.Utils
{
    public class RegSettings
    {
        /// <summary>
        /// Being volatile, together with the double check in Instance, means a thread that skips
        /// the lock still sees a fully built object.
        /// </summary>
        static volatile RegSettings instance;
        static object syncRoot = new Object();

        /// <summary>
        /// The outer null check avoids taking the lock once the instance exists. The inner check,
        /// inside the lock, stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static RegSettings Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            // Construction only runs the field initializers, such as creating
                            // encryption. Registry reads wait until each property is first used.
                            instance = new RegSettings();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Used only by SMTPPass, to decrypt on read and encrypt on write.
        /// </summary>
        private EncryptionUtility encryption = new EncryptionUtility();

        private string _appName;
        /// <summary>
        /// Cached after the first read. A missing key, or any registry error, gives the default
        /// text instead, and that default is cached as well. The other LocalMachine string
        /// properties below follow the same pattern under their own keys.
        /// </summary>
        public string Name
        {
            get
            {
                if (_appName==null)
                    _appName = LMGetStringSetting("SimpleIndex", "Registration", "OEMIndexName", "SimpleIndex");
                return _appName;
            }
            // The field changes even when the registry write fails, because LMSetStringSetting
            // swallows every error, so later gets return the new value for the rest of the
            // process.
            set
            {
                _appName = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMIndexName", _appName);
            }
        }

        private string _appSendName;
        public string SendName
        {
            get
            {
                if (_appSendName == null)
                    _appSendName = LMGetStringSetting("SimpleIndex", "Registration", "OEMSendName", "SimpleSend");
                return _appSendName;
            }
            set
            {
                _appSendName = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMSendName", _appSendName);
            }
        }

        private bool _showCode128ChecksumWarning = true;
        /// <summary>
        /// Unlike the string properties, the field is overwritten on every get, so a value changed
        /// in the registry by another process is seen at once. Convert.ToBoolean accepts True or
        /// False in any letter case and throws FormatException on other text. CUGetStringSetting
        /// does not catch registry errors, so those reach the caller too.
        /// </summary>
        public bool ShowCode128ChecksumWarning
        {
            get
            {
                _showCode128ChecksumWarning = Convert.ToBoolean(CUGetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode128ChecksumWarning", "True"));
                return _showCode128ChecksumWarning;
            }
            set
            {
                _showCode128ChecksumWarning = value;
                CUSetStringSetting("SimpleCoverSheet", "BarcodeSettings", "ShowCode128ChecksumWarning", _showCode128ChecksumWarning.ToString());
            }
        }

        private bool _showCode39Warning = true;
        /// <summary>
        /// Same per-read pattern as ShowCode128ChecksumWarning, under its own key;
        /// ShowCode39ExtendedWarning and ShowCode39ChecksumWarning below work the same way.
        /// </summary>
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
        private bool _showCode39ExtendedWarning = true;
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

        private bool _showCode39ChecksumWarning = true;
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

        private string _appUrlSupport;
        public string URLSupport
        {
            get
            {
                if (_appUrlSupport == null)
                    _appUrlSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLSupport", "http://www.docvendor.example/support.asp");
                return _appUrlSupport;
            }
            set
            {
                _appUrlSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLSupport", _appUrlSupport);
            }
        }

        private string _appUrlMain;
        public string URLMain
        {
            get
            {
                if (_appUrlMain==null)
                    _appUrlMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLMain", "http://www.docvendor.example/");
                return _appUrlMain;
            }
            set
            {
                _appUrlMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLMain", _appUrlMain);
            }
        }

        private string _appUrlOrder;
        public string URLOrder
        {
            get
            {
                if (_appUrlOrder == null)
                    _appUrlOrder = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLOrder", "http://www.docvendor.example/FindDealer.asp");
                return _appUrlOrder;
            }
            set
            {
                _appUrlOrder = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLOrder", _appUrlOrder);
            }
        }

        private string _appUrlUpdate;
        public string URLUpdate
        {
            get
            {
                if (_appUrlUpdate == null)
                    _appUrlUpdate = LMGetStringSetting("SimpleIndex", "Registration", "OEMURLUpdate", "http://www.docvendor.example/upgrade.asp");
                return _appUrlUpdate;
            }
            set
            {
                _appUrlUpdate = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMURLUpdate", _appUrlUpdate);
            }
        }

        private string _appEmailMain;
        public string EmailMain
        {
            get
            {
                if (_appEmailMain==null)
                    _appEmailMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMEMailMain", "info@docvendor.example");
                return _appEmailMain;
            }
            set
            {
                _appEmailMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMEMailMain", _appEmailMain);
            }
        }

        private string _appEmailSupport;
        public string EmailSupport
        {
            get
            {
                if (_appEmailSupport==null)
                    _appEmailSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMEMailSupport", "support@docvendor.example");
                return _appEmailSupport;
            }
            set
            {
                _appEmailSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMEMailSupport", _appEmailSupport);
            }
        }

        private string _appPhoneMain;

        public string PhoneMain
        {
            get
            {
                if (_appPhoneMain==null)
                    _appPhoneMain = LMGetStringSetting("SimpleIndex", "Registration", "OEMPhoneMain", "(555)010-0100");
                return _appPhoneMain;
            }
            set
            {
                _appPhoneMain = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMPhoneMain", _appPhoneMain);
            }
        }

        private string _appPhoneSupport;

        public string PhoneSupport
        {
            get
            {
                if (_appPhoneSupport==null)
                    _appPhoneSupport = LMGetStringSetting("SimpleIndex", "Registration", "OEMPhoneSupport", "(555)010-0199");
                return _appPhoneSupport;
            }
            set
            {
                _appPhoneSupport = value;
                LMSetStringSetting("SimpleIndex", "Registration", "OEMPhoneSupport", _appPhoneSupport);
            }
        }

        private string _defaultConfigFolder;
        /// <summary>
        /// The default is a Configs folder beside the executing assembly, found through
        /// StartupPath. The Input, Output, Log and Backup folder properties read this property, so
        /// its cached value also steers their defaults.
        /// </summary>
        public string DefaultConfigFolder
        {
            get
            {
                if (_defaultConfigFolder == null)
                    _defaultConfigFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Config", this.StartupPath + "\\Configs");
                return _defaultConfigFolder;
            }
            // Setting a new config folder does not reset the cached Input, Output, Log or Backup
            // folders; each keeps whatever it resolved first.
            set
            {
                _defaultConfigFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Config", _defaultConfigFolder);
            }
        }

        private string _defaultInputFolder;
        public string DefaultInputFolder
        {
            get
            {
                if (_defaultInputFolder == null)
                {
                    // The folder under the config folder is chosen when that folder exists;
                    // otherwise the StartupPath-based default is used. For example, with the config
                    // folder D:\Cfg existing, the default is D:\Cfg\Input. A stored Input value wins
                    // either way.
                    if (System.IO.Directory.Exists(DefaultConfigFolder))
                        _defaultInputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Input", this.DefaultConfigFolder + "\\Input");
                    else
                        _defaultInputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Input", this.StartupPath + "\\Configs\\Input");
                }
                return _defaultInputFolder;
            }
            set
            {
                _defaultInputFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Input", _defaultInputFolder);
            }
        }

        private string _defaultOutputFolder;
        public string DefaultOutputFolder
        {
            get
            {
                if (_defaultOutputFolder == null)
                {
                    // Same rule as DefaultInputFolder: the Output folder goes under the config
                    // folder when that folder exists.
                    if (System.IO.Directory.Exists(DefaultConfigFolder))
                        _defaultOutputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Output", this.DefaultConfigFolder + "\\Output");
                    else
                        _defaultOutputFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Output", this.StartupPath + "\\Configs\\Output");
                }
                return _defaultOutputFolder;
            }
            set
            {
                _defaultOutputFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Output", _defaultOutputFolder);
            }
        }

        private string _defaultLogFolder;
        public string DefaultLogFolder
        {
            get
            {
                if (_defaultLogFolder == null)
                {
                    // Same rule as DefaultInputFolder, with Logs as the subfolder name.
                    if (System.IO.Directory.Exists(DefaultConfigFolder))
                        _defaultLogFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Log", this.DefaultConfigFolder + "\\Logs");
                    else
                        _defaultLogFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Log", this.StartupPath + "\\Configs\\Logs");
                }
                return _defaultLogFolder;
            }
            set
            {
                _defaultLogFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Log", _defaultLogFolder);
            }
        }

        private string _defaultBackupFolder;
        public string DefaultBackupFolder
        {
            get
            {
                if (_defaultBackupFolder == null)
                {
                    // Same rule again, with a Backup subfolder under the config folder when that
                    // folder exists.
                    if (System.IO.Directory.Exists(DefaultConfigFolder))
                        _defaultBackupFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Backup", this.DefaultConfigFolder + "\\Backup");
                    else
                        _defaultBackupFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Backup", this.StartupPath + "\\Configs\\Backup");
                }
                return _defaultBackupFolder;
            }
            set
            {
                _defaultBackupFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Backup", _defaultBackupFolder);
            }
        }

        private string _defaultTempFolder;
        public string DefaultTempFolder
        {
            get
            {
                // Unlike the four folders above, Temp defaults to a folder beside the executing
                // assembly, never under the config folder.
                if (_defaultTempFolder == null)
                    _defaultTempFolder = LMGetStringSetting("SimpleIndex", "DefaultFolders", "Temp", this.StartupPath + "\\Temp");
                return _defaultTempFolder;
            }
            set
            {
                _defaultTempFolder = value;
                LMSetStringSetting("SimpleIndex", "DefaultFolders", "Temp", _defaultTempFolder);
            }
        }
        /// <summary>
        /// Takes the directory part of the assembly's CodeBase, which is a URI rather than a plain
        /// path, and drops the first six characters. For a local assembly, a directory part of
        /// file:\C:\App becomes C:\App. It is recomputed on every read and is the base for the
        /// folder defaults.
        /// </summary>
        private string StartupPath { get { return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).Substring(6); } }
        
        private string _adminPW;
        private bool _enableFileSending;
        private bool _showOpen;

        private int _burnAnno;
        private bool _extUpperCase;
        private bool _disableMaxRecs;

        private int _JPEGQuality;

        private bool _imprintFirstPage;
        
        private string _stopFile;
        /// <summary>
        /// Cached like Name; the default is a bare file name with no folder part.
        /// </summary>
        public string StopFileName
        {
            get
            {
                if (_stopFile == null)
                    _stopFile = LMGetStringSetting("SimpleIndex", "Misc", "StopFile", "stopfile.txt");
                return _stopFile;
            }
            set
            {
                _stopFile = value;
                LMSetStringSetting("SimpleIndex", "Misc", "StopFile", _stopFile);
            }
        }

        private bool _OCRSaveZones;
        private bool _removeEmpty;
        private bool _PDFA;
        private bool _fastTwain;
        private bool _useDBStreams;
        private string _extractZones;
        private bool _imprintAnno;
        private bool _saveAllFirst;

        private string _sendServiceProject;
        /// <summary>
        /// An absent key gives an empty string. That empty string is cached like any other value,
        /// so the registry is not read again.
        /// </summary>
        public string SendServiceProject
        {
            get
            {
                if (_sendServiceProject == null)
                    _sendServiceProject = LMGetStringSetting("SimpleIndex", "Misc", "SendServiceProject", string.Empty);
                return _sendServiceProject;
            }
            set
            {
                _sendServiceProject = value;
                LMSetStringSetting("SimpleIndex", "Misc", "SendServiceProject", _sendServiceProject);
            }
        }

        private bool _useSMTP;

        /// <summary>
        /// Reread from CurrentUser on every get, like the barcode flags. The stored text must parse
        /// as a Boolean, otherwise FormatException is thrown.
        /// </summary>
        public bool UseSMTP
        {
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

        private string _smtpServer;
        /// <summary>
        /// Only null triggers a registry read, so an empty result is cached as well. SMTPUser and
        /// SMTPFrom below behave the same way.
        /// </summary>
        public string SMTPServer
        {
            get
            {
                if (_smtpServer == null)
                    _smtpServer = CUGetStringSetting("SimpleSend", "MailOptions", "Server", "");
                return _smtpServer;
            }
            set
            {
                _smtpServer = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "Server", _smtpServer);
            }
        }

        private int _smtpPort;
        /// <summary>
        /// Zero also marks the value as not yet read. A stored 0 is parsed again on every get, and
        /// setting 0 makes the next get go back to the registry. With no key, the default 25 is
        /// parsed and cached. Text that is not an integer makes int.Parse throw FormatException.
        /// </summary>
        public int SMTPPort
        {
            get
            {
                if (_smtpPort == 0)
                    _smtpPort = int.Parse(CUGetStringSetting("SimpleSend", "MailOptions", "Port", "25"));
                return _smtpPort;
            }
            set
            {
                _smtpPort = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "Port", _smtpPort.ToString());
            }
        }

        private bool _smtpUseSSL;
        /// <summary>
        /// Reread on every get, like UseSMTP, with false as the default when the key is absent.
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

        private string _smtpUser;
        public string SMTPUser
        {
            get
            {
                if (_smtpUser == null)
                    _smtpUser = CUGetStringSetting("SimpleSend", "MailOptions", "User", "");
                return _smtpUser;
            }
            set
            {
                _smtpUser = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "User", _smtpUser);
            }
        }

        private string _smtpPass;
        /// <summary>
        /// Read once and cached. The stored text is passed to Decrypt; if Decrypt throws, the
        /// stored text is read again and returned unchanged. The setter stores Encrypt's result in
        /// the registry but keeps the value as passed in the field. Encrypt runs outside
        /// CUSetStringSetting's catch, so an exception from it reaches the caller after the field
        /// has already changed.
        /// </summary>
        public string SMTPPass
        {
            get
            {
                if (_smtpPass == null)
                {
                    try
                    {
                        _smtpPass = encryption.Decrypt(CUGetStringSetting("SimpleSend", "MailOptions", "Pass", ""));
                    }
                    catch
                    {
                        _smtpPass = CUGetStringSetting("SimpleSend", "MailOptions", "Pass", "");
                    }
                }
                return _smtpPass;
            }
            set
            {
                _smtpPass = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "Pass", encryption.Encrypt(_smtpPass));
            }
        }

        private string _smtpFrom;
        public string SMTPFrom
        {
            get
            {
                if (_smtpFrom == null)
                    _smtpFrom = CUGetStringSetting("SimpleSend", "MailOptions", "From", "");
                return _smtpFrom;
            }
            set
            {
                _smtpFrom = value;
                CUSetStringSetting("SimpleSend", "MailOptions", "From", _smtpFrom);
            }
        }

        private bool _debugSimpleSend;
        /// <summary>
        /// Only true is cached. Once the field is true the registry is skipped, while false causes
        /// a fresh read on each get. A registry change from False to True is therefore picked up,
        /// but a change back to False is not seen after True has been read or set.
        /// </summary>
        public bool SendDebug
        {
            get
            {
                if (_debugSimpleSend)
                    return _debugSimpleSend;
                _debugSimpleSend = Convert.ToBoolean(LMGetStringSetting("SimpleSend", "Debug", "DebugSend", "False"));
                return _debugSimpleSend;
            }
            set
            {
                _debugSimpleSend = value;
                LMSetStringSetting("SimpleSend", "Debug", "DebugSend", _debugSimpleSend.ToString());
            }
        }

        private string _sendDebugLog;
        /// <summary>
        /// Cached like the other strings; an empty default means no log file is configured in the
        /// registry.
        /// </summary>
        public string SendDebugLog
        {
            get
            {
                if (_sendDebugLog == null)
                    _sendDebugLog = LMGetStringSetting("SimpleSend", "Debug", "LogFile", "");
                return _sendDebugLog;
            }
            set
            {
                _sendDebugLog = value;
                LMSetStringSetting("SimpleSend", "Debug", "LogFile", _sendDebugLog);
            }
        }

        /// <summary>
        /// Reads from HKEY_CURRENT_USER\Software\&lt;app&gt;\&lt;section&gt;, and a missing key or
        /// value gives an empty string. Unlike the LocalMachine readers, registry errors such as
        /// denied access are not caught here.
        /// </summary>
        public string CUGetStringSetting(string sAppName, string sSection, string sKey)
        {
            using RegistryKey appKey = Registry.CurrentUser.OpenSubKey("Software\\" + sAppName + "\\" + sSection);
            if (appKey == null)
                return "";
            else
                return appKey.GetValue(sKey, "").ToString();
        }

        /// <summary>
        /// Same lookup, but the caller's default is used for a missing key or value. GetValue
        /// returns an object, so a stored DWORD such as 25 comes back as the text 25 and still
        /// parses in SMTPPort.
        /// </summary>
        public string CUGetStringSetting(string sAppName, string sSection, string sKey, string sDefault)
        {
            using RegistryKey appKey = Registry.CurrentUser.OpenSubKey("Software\\" + sAppName + "\\" + sSection);
            if (appKey == null)
                return sDefault;
            else
                return appKey.GetValue(sKey, sDefault).ToString();
        }

        /// <summary>
        /// Write failures, including failure to create the key, are ignored. Because a string is
        /// passed to SetValue, the value is always stored as REG_SZ whatever its content.
        /// </summary>
        public void CUSetStringSetting(string sAppName, string sSection, string sKey, string sValue)
        {
            try
            {
                // Opened, or created when missing, and closed when the method returns.
                using RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\" + sAppName + "\\" + sSection, true) ?? Registry.CurrentUser.CreateSubKey("Software\\" + sAppName + "\\" + sSection);
                rk.SetValue(sKey, sValue);
            }
            catch { }
        }

        /// <summary>
        /// Same as the CurrentUser reader but under HKEY_LOCAL_MACHINE, and any exception gives an
        /// empty string.
        /// </summary>
        public string LMGetStringSetting(string sAppName, string sSection, string sKey)
        {
            try
            {
                using RegistryKey appKey = Registry.LocalMachine.OpenSubKey("Software\\" + sAppName + "\\" + sSection);
                if (appKey == null)
                    return "";
                else
                    return appKey.GetValue(sKey, "").ToString();
            }
            catch { return ""; }
        }

        /// <summary>
        /// Any exception, as well as a missing key or value, gives sDefault. This is why the
        /// LocalMachine-backed properties fall back to their defaults instead of throwing.
        /// </summary>
        public string LMGetStringSetting(string sAppName, string sSection, string sKey, string sDefault)
        {
            try
            {
                using RegistryKey appKey = Registry.LocalMachine.OpenSubKey("Software\\" + sAppName + "\\" + sSection);
                if (appKey == null)
                    return sDefault;
                else
                    return appKey.GetValue(sKey, sDefault).ToString();
            }
            catch { return sDefault; }
        }

        /// <summary>
        /// Any exception is swallowed, so callers cannot tell whether the value was stored.
        /// </summary>
        public void LMSetStringSetting(string sAppName, string sSection, string sKey, string sValue)
        {
            try
            {
                // Opened, or created when missing, and closed when the method returns.
                using RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\" + sAppName + "\\" + sSection, true) ?? Registry.LocalMachine.CreateSubKey("Software\\" + sAppName + "\\" + sSection);
                rk.SetValue(sKey, sValue);
            }
            catch { }
        }

    }
}
