using System.Xml.Serialization;
using Simple.FileFunctions;

namespace SimpleSend.BLL
{
	/// <summary>
	/// The project's logging and log-report options. Each setter marks the object dirty only when
	/// the value changes.
	/// </summary>
	public class CProjectOptions : COptionsObject
	{
		private string m_sLogFile = string.Empty;
		private bool m_bEnableLogging, m_bOverwriteLog;
		private bool m_bLogSuccesses = true, m_bLogErrors = true, m_bLogSyncs = true, m_bLogMoveAndRemove = true;
		private bool m_bEmailReporting, m_bUseSSL, m_bOnlyReportErrors, m_bLimitLogSize;
		private string m_sSMTPServer = string.Empty, m_sSMTPUser = string.Empty, m_sSMTPPassword = string.Empty;
		private string m_sSMTPFrom = string.Empty, m_sSMTPTo = string.Empty, m_sLogFileSizeLimit = string.Empty;
		private int m_iSMTPPort = 25;
		/// <summary>
		/// A FileSizeType value: 0 bytes, 1 kilobytes, 2 megabytes.
		/// </summary>
		private int m_iLogLimitType;

		private EncryptionUtility encryption = new EncryptionUtility();

		public string LogFile { get { return m_sLogFile; } set { Set(ref m_sLogFile, value); } }
		public bool EnableLogging { get { return m_bEnableLogging; } set { Set(ref m_bEnableLogging, value); } }
		public bool OverwriteLog { get { return m_bOverwriteLog; } set { Set(ref m_bOverwriteLog, value); } }
		public bool LogSuccesses { get { return m_bLogSuccesses; } set { Set(ref m_bLogSuccesses, value); } }
		public bool LogErrors { get { return m_bLogErrors; } set { Set(ref m_bLogErrors, value); } }
		public bool LogSyncs { get { return m_bLogSyncs; } set { Set(ref m_bLogSyncs, value); } }
		public bool LogMoveAndRemove { get { return m_bLogMoveAndRemove; } set { Set(ref m_bLogMoveAndRemove, value); } }
		public bool EmailReporting { get { return m_bEmailReporting; } set { Set(ref m_bEmailReporting, value); } }
		public string SMTPServer { get { return m_sSMTPServer; } set { Set(ref m_sSMTPServer, value); } }
		public int SMTPPort { get { return m_iSMTPPort; } set { Set(ref m_iSMTPPort, value); } }
		public bool UseSSL { get { return m_bUseSSL; } set { Set(ref m_bUseSSL, value); } }
		public string SMTPUser { get { return m_sSMTPUser; } set { Set(ref m_sSMTPUser, value); } }
		public string SMTPFrom { get { return m_sSMTPFrom; } set { Set(ref m_sSMTPFrom, value); } }
		public string SMTPTo { get { return m_sSMTPTo; } set { Set(ref m_sSMTPTo, value); } }
		public bool OnlyReportErrors { get { return m_bOnlyReportErrors; } set { Set(ref m_bOnlyReportErrors, value); } }
		public bool LimitLogSize { get { return m_bLimitLogSize; } set { Set(ref m_bLimitLogSize, value); } }
		public string LogFileSizeLimit { get { return m_sLogFileSizeLimit; } set { Set(ref m_sLogFileSizeLimit, value); } }
		public int LogLimitType { get { return m_iLogLimitType; } set { Set(ref m_iLogLimitType, value); } }

		/// <summary>
		/// Not serialized; EncryptedSMTPPassword is saved in its place.
		/// </summary>
		[XmlIgnore]
		public string SMTPPassword { get { return m_sSMTPPassword; } set { Set(ref m_sSMTPPassword, value); } }

		public string EncryptedSMTPPassword
		{
			get { return encryption.Encrypt(m_sSMTPPassword); }
			set
			{
				try
				{
					m_sSMTPPassword = encryption.Decrypt(value);
				}
				catch
				{
					m_sSMTPPassword = string.Empty;
				}
			}
		}

		private void Set<T>(ref T field, T value)
		{
			if (!Equals(field, value))
			{
				field = value;
				MarkDirty();
			}
		}
	}
}
