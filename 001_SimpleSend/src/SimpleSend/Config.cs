/*
 * Keeps the application's user settings in one shared instance that is loaded lazily under a lock
 * and saved as XML. The first read of Instance runs Load, which tries the per-user file, then a
 * legacy file, then a template beside the executable, and finally a new object. The private
 * constructor fills the default input, output and log folders from a machine-wide registry key and
 * logs any failure. Reload drops the shared instance so that the next read loads again.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Simple.FileFunctions;

namespace SimpleSend
{
	[XmlRootAttribute("CConfiguration")]
	public class Config
	{
		/// <summary>
		/// Upper limit on the recent-project list kept by AddRecentProject.
		/// </summary>
		private const int m_iRecentProjectNumber = 5;

		private List<string>	m_lstRecentProjects = new List<string>();

		private bool	m_MinimizeInTray = false;
		private string	m_CurrentCultureName = "en-GB";
		private string	m_sDefaultInput = string.Empty;
		private string	m_sDefaultOutput = string.Empty;
		private string	m_sDefaultLog = string.Empty;

		private const string	SIMPLEINDEX_KEY = @"SOFTWARE\SimpleIndex\DefaultFolders";
		private const string	INPUT_VALUE = "Input";
		private const string	OUTPUT_VALUE= "Output";
		private const string	LOG_VALUE= "Log";

		private static object ms_LockFlag = new object();
		private static Config ms_Instance;

		private Config()
		{
			try
			{
				using var SimpleIndexKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SIMPLEINDEX_KEY);
				if (SimpleIndexKey != null)
				{
					this.m_sDefaultInput = (string)SimpleIndexKey.GetValue(INPUT_VALUE);
					this.m_sDefaultOutput = (string)SimpleIndexKey.GetValue(OUTPUT_VALUE);
					this.m_sDefaultLog = (string)SimpleIndexKey.GetValue(LOG_VALUE);
				}
			}
			catch (Exception ex)
			{
				BLL.Log.Instance.WriteException(ex);
			}
		}

		#region Config Properties
		public string DefaultLog
		{
			get { return m_sDefaultLog; }
			set { m_sDefaultLog = value; }
		}

		public string CurrentCulture
		{
			get { return m_CurrentCultureName; }
			set { m_CurrentCultureName = value; }
		}

		public string DefaultInput
		{
			get { return m_sDefaultInput; }
		}

		public string DefaultOutput
		{
			get { return m_sDefaultOutput; }
		}

		public bool MinimizeInTray
		{
			get { return m_MinimizeInTray; }
			set { m_MinimizeInTray = value; }
		}

		public List<string> RecentProjects
		{
			get { return m_lstRecentProjects; }
			set { m_lstRecentProjects = value; }
		}
		#endregion

		/// <summary>
		/// Keeps the newest entry first and moves an existing entry to the front instead of adding
		/// it twice. For example, with A,B,C,D,E held, adding F drops E and gives F,A,B,C,D.
		/// </summary>
		public void AddRecentProject(string sProjectFileName)
		{
			if (m_lstRecentProjects.IndexOf(sProjectFileName) >= 0)
			{
				m_lstRecentProjects.Remove(sProjectFileName);
				m_lstRecentProjects.Insert(0, sProjectFileName);
			}
			else
			{
				if (m_lstRecentProjects.Count == m_iRecentProjectNumber)
				{
					m_lstRecentProjects.RemoveAt(m_iRecentProjectNumber-1);
				}
				m_lstRecentProjects.Insert(0, sProjectFileName);
			}
		}

		/// <summary>
		/// Only the static reference is cleared; objects already held stay usable, and changes not
		/// saved first are not in the next load.
		/// </summary>
		public void Reload()
		{
			ms_Instance = null;
		}

		public void Save()
		{
			// Creates the folder on first save; it does nothing when the folder already exists.
			Directory.CreateDirectory(ConfigFolder);
			Serializer.SerializeToXmlUtf8(this, ConfigFileName);
		}
		
		public static Config Instance
		{
			get
			{
				// Concurrent first reads share a single Load instead of each building its own
				// instance.
				lock (ms_LockFlag)
				{
					if (ms_Instance == null)
						ms_Instance = Load();

					return ms_Instance;
				}
			}
		}

		private static string ConfigFileName
		{
			get { return Path.Combine(ConfigFolder, "config.xml"); }
		}

		private static string ConfigFolder
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				                    "Example Vendor", "SimpleSend");
			}
		}

		private static string LegacyConfigFileName
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				                    "config.xml");
			}
		}

		private static string TemplateConfigFileName
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.default.xml"); }
		}

		private static Config Load()
		{
			Config c = TryRead(ConfigFileName);
			if (c != null)
			{
				return c;
			}

			// A legacy file is moved into the per-user folder. If saving or deleting fails, the
			// settings are still returned and the legacy file is tried again on the next load.
			c = TryRead(LegacyConfigFileName);
			if (c != null)
			{
				try
				{
					c.Save();
					File.Delete(LegacyConfigFileName);
				}
				catch (Exception ex)
				{
					BLL.Log.Instance.WriteException(ex);
				}
				return c;
			}

			c = TryRead(TemplateConfigFileName);
			return c ?? new Config();
		}

		private static Config TryRead(string sFileName)
		{
			// A missing file returns null silently; unreadable content is logged and also returns
			// null, so Load moves to the next source.
			if (!File.Exists(sFileName))
			{
				return null;
			}
			try
			{
				return Serializer.DeserializeFromXmlUtf8<Config>(sFileName);
			}
			catch (Exception ex)
			{
				BLL.Log.Instance.WriteException(ex);
				return null;
			}
		}
	}
}
