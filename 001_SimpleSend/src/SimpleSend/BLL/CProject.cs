using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Simple.FileFunctions;
using SimpleSend.Utils.Network;
using SimpleShared.Utils;

namespace SimpleSend.BLL
{
	/// <summary>
	/// A project document (.ssf): its components of every kind, its options and the schedule the
	/// service runs it on. Saved as XML; a file that is not XML is read in the old text format.
	/// </summary>
	public class CProject : IDirty
	{
		private bool m_isDirty;
		/// <summary>
		/// Transfers whose events already feed this project's run, so handlers are added once.
		/// </summary>
		private readonly HashSet<ITransfer> m_hookedTransfers = new HashSet<ITransfer>();
		/// <summary>
		/// The files reported sent in the current run, as full paths.
		/// </summary>
		private readonly HashSet<string> m_sentFiles = new HashSet<string>();
		private Action<string> m_reportResult;

		public CProject()
		{
			FileName = string.Empty;
			Frequency = string.Empty;
			HoursMins = string.Empty;
			StartTime = DateTime.Now;
			Options = new CProjectOptions();
			FileSets = new List<CFileSet>();
			FTPTransfers = new List<CFtpTransfer>();
			WebTransfers = new List<CWebDAVTransfer>();
			EMailTransfers = new List<CEMailTransfer>();
			Automailers = new List<CAutomailer>();
			FileSyncs = new List<CFileSync>();
		}

		[XmlIgnore]
		public string FileName { get; set; }

		public CProjectOptions Options { get; set; }
		public List<CFileSet> FileSets { get; set; }
		public List<CFtpTransfer> FTPTransfers { get; set; }
		public List<CWebDAVTransfer> WebTransfers { get; set; }
		public List<CEMailTransfer> EMailTransfers { get; set; }
		public List<CAutomailer> Automailers { get; set; }
		public List<CFileSync> FileSyncs { get; set; }

		public DateTime StartTime { get; set; }
		public string Frequency { get; set; }
		public bool MoreThanDaily { get; set; }
		public long Interval { get; set; }
		public string HoursMins { get; set; }

		/// <summary>
		/// The transfers in the order they run, automailers last.
		/// </summary>
		[XmlIgnore]
		public IEnumerable<ITransfer> Transfers
		{
			get
			{
				return FTPTransfers.Cast<ITransfer>().Concat(WebTransfers).Concat(EMailTransfers).Concat(FileSyncs).Concat(Automailers);
			}
		}

		/// <summary>
		/// Every component, file sets first, then the transfers in the order they run.
		/// </summary>
		[XmlIgnore]
		public IEnumerable<CBusinessObject> Components
		{
			get
			{
				return FileSets.Cast<CBusinessObject>().Concat(Transfers.Cast<CBusinessObject>());
			}
		}

		#region IDirty

		[XmlIgnore]
		public bool IsDirty
		{
			get { return m_isDirty || Options.IsDirty || Components.Any(c => c.GetOptionsObject().IsDirty); }
		}

		public void MarkDirty()
		{
			m_isDirty = true;
		}

		public void ResetDirty()
		{
			m_isDirty = false;
			Options.ResetDirty();
			foreach (CBusinessObject component in Components)
				component.GetOptionsObject().ResetDirty();
		}

		#endregion

		#region Run

		/// <summary>
		/// Runs every transfer of the project. Each file's result goes to the project's log and to
		/// reportResult; afterwards the sent files of the file sets that ask for it are moved or
		/// removed, the log is saved when logging is on and mailed when reporting is on.
		/// </summary>
		public void Run(ReportProgressDelegate worker, Action<string> reportResult)
		{
			m_reportResult = reportResult;
			m_sentFiles.Clear();
			SimpleSendLog.SetOptionFromProject(this);
			SimpleSendLog.ResetLog();
			List<string> stopFiles = PlaceStopFiles();
			try
			{
				foreach (ITransfer transfer in Transfers)
					RunTransfer(transfer, worker);
			}
			finally
			{
				foreach (string sStopFile in stopFiles)
					File.Delete(sStopFile);
			}
			CleanUpFileSets();
			if (Options.EnableLogging)
				SimpleSendLog.SaveLog();
			SimpleSendLog.ReportLog();
		}

		private void RunTransfer(ITransfer transfer, ReportProgressDelegate worker)
		{
			Hook(transfer);
			SimpleSendLog.AddComponentInfo(transfer.TransferLogName);
			// An automailer has no items: it runs once over its table.
			List<CTransferItem> items = transfer.TransferItems ?? new List<CTransferItem> { null };
			foreach (CTransferItem item in items)
			{
				try
				{
					if (item != null)
						item.FileSet.RefreshFiles();
					transfer.ProcessTransfer(worker, item, true, FileSets);
				}
				catch (Exception ex)
				{
					Report(SimpleSendLog.AddLogError, "SimpleSendLog_TransferError", transfer.Name + ": " + Localizer.GetString(ex.Message));
					ExceptionProcessor.Process(ex);
				}
			}
		}

		/// <summary>
		/// Lets the transfer find the project's file sets and sends its events to the log.
		/// </summary>
		private void Hook(ITransfer transfer)
		{
			if (!m_hookedTransfers.Add(transfer))
				return;
			if (transfer.FileSetExtracter != null)
				transfer.FileSetExtracter.GetFileSetEvent += (sender, e) => e.FileSet = FileSets.Find(f => f.Name == e.FileSetName);
			Action<string> addSuccess = transfer is CFileSync ? (Action<string>)SimpleSendLog.AddLogSync : SimpleSendLog.AddLogSuccess;
			transfer.SetHandlerFileUploaded((sender, e) =>
			{
				if (e.Exception != null)
				{
					Report(SimpleSendLog.AddLogError, "SimpleSendLog_NotSent", e.FileName + ": " + Localizer.GetString(e.Exception.Message));
					return;
				}
				m_sentFiles.Add(Path.GetFullPath(e.FileName));
				Report(addSuccess, "SimpleSendLog_Sent", e.FileName);
			});
			transfer.SetHandlerFileNotUploaded((sender, e) => Report(addSuccess, "SimpleSendLog_Skipped", e.FileName));
			transfer.SetHandlerFileDownloaded((sender, e) => Report(SimpleSendLog.AddLogSync, "SimpleSendLog_Downloaded", e.FileName));
			transfer.SetHandlerRemoteFileRemoved((sender, e) => Report(SimpleSendLog.AddLogSync, "SimpleSendLog_RemoteRemoved", e.FileName));
			transfer.SetHandlerTransferError((sender, e) => Report(SimpleSendLog.AddLogError, "SimpleSendLog_NotSent",
				string.Join("; ", new[] { e.Recipient }.Concat(e.FileNames).Where(s => !string.IsNullOrEmpty(s))) + ": " + Localizer.GetString(e.Exception.Message)));
		}

		private void Report(Action<string> addToLog, string sKey, string sText)
		{
			string sLine = string.Format("{0} {1} {2}", DateTime.Now.ToString(SimpleSend.Utils.Constants.TRANSFER_LOG_TIME_FORMAT), Localizer.GetString(sKey), sText);
			addToLog(sLine);
			if (m_reportResult != null)
				m_reportResult(sLine);
		}

		/// <summary>
		/// Writes the stop file into every source folder of the file sets that use stop files.
		/// </summary>
		private List<string> PlaceStopFiles()
		{
			List<string> stopFiles = new List<string>();
			foreach (CFileSet fileSet in FileSets.Where(f => f.Options.UseStopFiles))
			{
				foreach (CFileSet.IFileSetItem item in fileSet.Items)
				{
					string sFolder = item is CFileSet.CDirectory ? item.Name : Path.GetDirectoryName(item.Name);
					string sStopFile = Path.Combine(sFolder, RegSettings.Instance.StopFileName);
					if (Directory.Exists(sFolder) && !stopFiles.Contains(sStopFile))
					{
						File.WriteAllText(sStopFile, " ");
						stopFiles.Add(sStopFile);
					}
				}
			}
			return stopFiles;
		}

		/// <summary>
		/// Moves the sent files of each file set that asks for it to its move folder, or removes
		/// them.
		/// </summary>
		private void CleanUpFileSets()
		{
			foreach (CFileSet fileSet in FileSets.Where(f => f.Options.MoveFiles || f.Options.RemoveFiles))
			{
				string sMovePath = StringHelper.ReplaceSimpleIndexFolders(fileSet.Options.MovePath);
				foreach (string sFile in fileSet.FileNames.Where(f => m_sentFiles.Contains(Path.GetFullPath(f))))
				{
					try
					{
						if (fileSet.Options.MoveFiles)
						{
							string sTarget = Path.Combine(sMovePath, Path.GetFileName(sFile));
							Directory.CreateDirectory(sMovePath);
							File.Delete(sTarget);
							File.Move(sFile, sTarget);
							Report(SimpleSendLog.AddLogMoveAndRemove, "SimpleSendLog_Moved", sFile + " -> " + sTarget);
						}
						else
						{
							File.Delete(sFile);
							Report(SimpleSendLog.AddLogMoveAndRemove, "SimpleSendLog_Removed", sFile);
						}
					}
					catch (Exception ex)
					{
						Report(SimpleSendLog.AddLogError, "SimpleSendLog_CleanUpError", sFile + ": " + ex.Message);
					}
				}
			}
		}

		#endregion

		public void Save(string sFileName)
		{
			Serializer.SerializeToXmlUtf8(this, sFileName);
			FileName = sFileName;
			ResetDirty();
		}

		/// <summary>
		/// Reads a project; found is false when the file does not exist, and an empty project that
		/// would be saved there comes back.
		/// </summary>
		public static CProject Open(string sFileName, out bool found)
		{
			found = File.Exists(sFileName);
			CProject project;
			if (!found)
				project = new CProject();
			else if (File.ReadAllText(sFileName).TrimStart('\uFEFF', ' ', '\t', '\r', '\n').StartsWith("<"))
				project = Serializer.DeserializeFromXmlUtf8<CProject>(sFileName);
			else
				project = OldProjectFileOpener.OpenProject(sFileName);
			project.FileName = sFileName;
			project.ResetDirty();
			return project;
		}
	}
}
