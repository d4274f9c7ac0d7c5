/*
 * Wraps one FTP session for listing folders, collecting file entries recursively, uploading,
 * downloading and deleting. Listings are parsed line by line, accepting DOS-style lines with <DIR>
 * and Unix-style lines with permission flags, and item URIs are built from the host prefix and
 * path. Transfers and deletes share one retry loop: after a failure the call sleeps
 * ReconnectTimeout milliseconds and tries again while RetryFlag is on and attempts remain. FTP
 * replies of 500 or more are rethrown at once. Listings change the session's working directory.
 * Progress and log events of the session go to the caller's delegate and to LoggingEvent.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using FtpLib;

namespace SimpleShared.Utils.Network
{
	public class CFtpBrowser : CBaseBrowser
	{
		public enum EFTPReconnectType
		{
			Manual,
			Automatic
		}

		/// <summary>
		/// Default retry limit and delay: with 5 and 1000, a call is tried at most five times, one
		/// second apart, when RetryFlag is on.
		/// </summary>
		private Int32 m_reconnectNumber = 5;
		private Int32 m_reconnectTimeout = 1000;

		// Reconnect attempts:
		private Int32 m_reconnectAttempt;

		/// <summary>
		/// Progress callback of the latest upload or download; FtpProgressChanged reports through
		/// it.
		/// </summary>
		private ReportProgressDelegate m_reportProgress;

		private FTPFactory m_ftp;

		private bool m_bUsePassive;
		private bool m_enableSsl;
		private bool m_bRetryFlag;

		/// <summary>
		/// Bytes the session had reported sent at its last progress event, used to size each step.
		/// </summary>
		private long m_bytesSent;
		private long m_bytesReceived;


		public CFtpBrowser (string strHost, string strUserName, string strPassword, string sPort, bool bUsePassive, bool enableSsl)
			: base(strHost + ":" + sPort, strUserName, strPassword)
		{
			// An empty user or "anonymous" logs in as anonymous with a fixed password; this is set
			// before InitializeFtp copies the credentials.
			if (string.IsNullOrEmpty(strUserName) || strUserName == "anonymous")
			{
				m_sUserName = "anonymous";
				m_sPassword = "UserName@HostName.com";
			}

			m_bUsePassive = bUsePassive;
			m_enableSsl = enableSsl;

			InitializeFtp();
		}

		public bool EnableSsl
		{
			get { return m_enableSsl; }
			set { m_enableSsl = value; }
		}

		public bool UsePassive
		{
			get { return m_bUsePassive; }
			set { m_bUsePassive = value; }
		}

		public bool RetryFlag
		{
			get { return m_bRetryFlag; }
			set { m_bRetryFlag = value; }
		}

		public Int32 ReconnectNumber
		{
			get { return m_reconnectNumber; }
			set { m_reconnectNumber = value; }
		}

		public Int32 ReconnectTimeout
		{
			get { return m_reconnectTimeout; }
			set { m_reconnectTimeout = value; }
		}

		public string GetCurrentDirectory ()
		{
			return m_ftp.GetCurrentDirectory();
		}

		public List<CFtpItem> GetDirItems (string absolutePath)
		{
			List<CFtpItem> foListItems = new List<CFtpItem>();

			// Paths arrive escaped from URIs, e.g. "%20", and chdir needs the plain name.
			absolutePath = Uri.UnescapeDataString(absolutePath);

			// Changes the session's working directory, which stays there after the call.
			m_ftp.chdir(absolutePath);
			string[] sItems = m_ftp.getFileListDetailed();
			string sItemName;
			Int32 iIndex;
			EFtpItemType type;
			string sUri;
			Uri uriItem;

			foreach (string sItemList in sItems)
			{
				if (!string.IsNullOrEmpty(sItemList))
				{
					sItemName = string.Empty;

					// DOS-style line: the name follows the five characters of "<DIR>" and is
					// trimmed below.
					if ((iIndex = sItemList.IndexOf("<DIR>")) != -1)
					{
						sItemName = sItemList.Substring(iIndex + 5);
					}
					else if (sItemList.StartsWith("d"))
					{
						// Unix-style line: in "drwxr-xr-x 2 u g 4096 Jan 1 12:34 docs" the colon
						// is in the time, and skipping it and two digits leaves " docs"; with no
						// colon, as when a year is shown, the last space-separated word is taken.
						iIndex = sItemList.IndexOf(":");

						if (iIndex != -1)
						{
							sItemName = sItemList.Substring(iIndex + 3);
						}
						else
						{
							iIndex = sItemList.LastIndexOf(" ");
							sItemName = sItemList.Substring(iIndex + 1).Trim();
						}
					}
					else
					{
						continue;
					}

					sItemName = sItemName.Trim();

					if (sItemName != "." && sItemName != "..")
					{
						type = EFtpItemType.Folder;
						// For absolutePath "/" this yields a URI path of "//name", which
						// FolderListView trims.
						sUri = string.Format("{0}{1}/{2}", GetHostString(Uri), absolutePath, sItemName);
						uriItem = new Uri(sUri);

						foListItems.Add(new CFtpItem(uriItem, sItemName, type));
					}
				}
			}

			return foListItems;
		}

		public Dictionary<string, CFtpItem> GetFileItems (string absolutePath, bool doSubDirs)
		{
			Dictionary<string, CFtpItem> foListItems = new Dictionary<string, CFtpItem>();

			List<string> sDirList = new List<string>();

			absolutePath = Uri.UnescapeDataString(absolutePath);

			m_ftp.chdir(absolutePath);
			string[] sItems = m_ftp.getFileListDetailed();

			string sItemName;
			string sModifiedDate;
			string sSize;

			Int32 iIndex;

			EFtpItemType type;

			foreach (string sItemList in sItems)
			{
				if (!string.IsNullOrEmpty(sItemList))
				{
					sItemName = string.Empty;
					sModifiedDate = string.Empty;
					sSize = string.Empty;

					if ((iIndex = sItemList.IndexOf("<DIR>")) != -1)
					{
						sItemName = sItemList.Substring(iIndex + 5);
						type = EFtpItemType.Folder;
					}
					else if (sItemList.StartsWith("d"))
					{
						iIndex = sItemList.IndexOf(":");

						if (iIndex != -1)
						{
							sItemName = sItemList.Substring(iIndex + 3);
						}
						else
						{
							iIndex = sItemList.LastIndexOf(" ");
							sItemName = sItemList.Substring(iIndex + 1).Trim();
						}

						type = EFtpItemType.Folder;
					}
					else
					{
						type = EFtpItemType.File;

						if (sItemList.StartsWith("-"))
						{
							string tempItem = sItemList;

							// Collapsing runs of spaces lets the line split into fixed fields.
							while (tempItem.Contains("  "))
							{
								tempItem = tempItem.Replace("  ", " ");
							}

							string[] vals = tempItem.Split(new char[]{' '});

							// Unix fields are 4 size, 5 month, 6 day, 7 time or year, 8 onward
							// name. "-rw-r--r-- 1 u g 2048 Mar 5 10:15 my file.txt" gives size
							// 2048, date "Mar 5 <current year> 10:15" and name "my file.txt"; a
							// year in field 7 gives a date at midnight.
							if (vals[7].Contains(":"))
							{
								sModifiedDate = vals[5] + " " + vals[6] + " " + DateTime.Now.Year + " " + vals[7];
							}
							else
							{
								sModifiedDate = vals[5] + " " + vals[6] + " " + vals[7] + " 12:00 AM";
							}

							sItemName = vals[8];

							for (Int32 i = 9; i <= vals.GetUpperBound(0); i++)
							{
								sItemName += " " + vals[i];
							}

							sSize = vals[4];
						}
						else
						{
							string tempItem = sItemList;

							while (tempItem.Contains("  "))
							{
								tempItem = tempItem.Replace("  ", " ");
							}

							string[] vals = tempItem.Split(new char[]{' '});

							// DOS fields: date, time, size, name, e.g. "03-05-21 10:15AM 2048
							// report.txt".
							sModifiedDate = vals[0] + " " + vals[1];
							sSize = vals[2];

							sItemName = vals[3];

							for (Int32 i = 4; i <= vals.GetUpperBound(0); i++)
							{
								sItemName += " " + vals[i];
							}
						}
					}

					sItemName = sItemName.Trim();

					if (sItemName != "." && sItemName != "..")
					{
						if (type == EFtpItemType.File)
						{
							string sUri = string.Format("{0}{1}/{2}", GetHostString(Uri), absolutePath, sItemName);
							Uri uriItem = new Uri(sUri);

							// Keys are full paths, and a key already present makes Dictionary.Add
							// throw; at the root the key starts with "//".
							string key = absolutePath + "/" + sItemName;

							foListItems.Add(key, new CFtpItem(uriItem, sItemName, type, sModifiedDate,
								sSize, absolutePath));
						}
						else
						{
							sDirList.Add(sItemName);
						}
					}
				}
			}

			// Subfolders are listed after the current folder, each by a recursive call that
			// changes the working directory again, so the session ends in the last folder visited.
			if (doSubDirs)
			{
				foreach (string sDirName in sDirList)
				{
					Dictionary<string, CFtpItem> itemList = new Dictionary<string, CFtpItem>();

					if (absolutePath != "/")
					{
						itemList = GetFileItems(absolutePath + "/" + sDirName, doSubDirs);
					}
					else
					{
						itemList = GetFileItems("/" + sDirName, doSubDirs);
					}

					foreach (string key in itemList.Keys)
					{
						foListItems.Add(key, itemList[key]);
					}
				}
			}

			return foListItems;
		}

		public void UploadFile (string fileName, string absolutePath, ReportProgressDelegate reportProgress)
		{
			if(!File.Exists(fileName))
			{
				throw new FileNotFoundException("File is not found.", fileName);
			}

			m_reconnectAttempt = 1;

			m_reportProgress = reportProgress;

			while(true)
			{
				try
				{
					// Reset on each try so the first progress step of a retry counts from zero.
					m_bytesSent = 0;

					absolutePath = Uri.UnescapeDataString(absolutePath);

					try
					{
						m_ftp.chdir(absolutePath);
					}
					catch
					{
						// Creates missing folders one level at a time: "/a/b" splits into "", "a",
						// "b" and visits "/", "/a", "/a/b". A failed chdir makes the folder by its
						// bare name inside the previous, already entered level, then enters it.
						string sPath = string.Empty;

						string[] vals = absolutePath.Split(new char[] {'/'});

						for(Int32 i = 0; i <= vals.GetUpperBound(0); i++)
						{
							try
							{
								if(sPath == "/")
								{
									sPath = sPath + vals[i];
								}
								else
								{
									sPath = (sPath + "/") + vals[i];
								}

								m_ftp.chdir(sPath);
							}
							catch(FtpException)
							{
								m_ftp.mkdir(vals[i]);
								m_ftp.chdir(sPath);
							}
						}
					}

					m_ftp.upload(fileName);

					break;
				}
				catch(ThreadAbortException e)
				{
					// An abort is passed on at once instead of being retried.
					throw e;
				}
				catch(FtpException ex)
				{
					// Replies of 500 and above are treated as permanent and are not retried.
					if(ex.ErrorCode >= 500 || !HasMoreAttempts())
					{
						throw ex;
					}
				}
				catch(Exception ex)
				{
					if(!HasMoreAttempts())
					{
						throw ex;
					}
				}

				Thread.Sleep(m_reconnectTimeout);

				m_reconnectAttempt ++;
			}
		}

		public void CloseSession ()
		{
			m_ftp.close();
		}

		public void CloseConnection ()
		{
			m_ftp.CloseConnection();
		}

		public void DownloadFile (string fileName, string remFileName, ReportProgressDelegate reportProgress)
		{
			m_reconnectAttempt = 1;

			m_reportProgress = reportProgress;

			while (true)
			{
				try
				{
					m_bytesSent = 0;

					m_ftp.download(remFileName, fileName);

					break;
				}
				catch (ThreadAbortException e)
				{
					throw e;
				}
				catch (FtpException ex)
				{
					if (ex.ErrorCode >= 500 || !HasMoreAttempts())
					{
						throw ex;
					}
				}
				catch (Exception ex)
				{
					if (!HasMoreAttempts())
					{
						throw ex;
					}
				}

				Thread.Sleep(m_reconnectTimeout);

				m_reconnectAttempt++;
			}
		}

		public void RemoveFile (string remFileName)
		{
			m_reconnectAttempt = 1;

			while (true)
			{
				try
				{
					m_ftp.deleteRemoteFile(remFileName);

					break;
				}
				catch (ThreadAbortException e)
				{
					throw e;
				}
				catch (FtpException ex)
				{
					if (ex.ErrorCode >= 500 || !HasMoreAttempts())
					{
						throw ex;
					}
				}
				catch (Exception ex)
				{
					if (!HasMoreAttempts())
					{
						throw ex;
					}
				}

				Thread.Sleep(m_reconnectTimeout);

				m_reconnectAttempt++;
			}
		}

		private void InitializeFtp ()
		{
			m_ftp = new FTPFactory();

			m_ftp.LogEntry += new EventHandler<LogEntryEventArgs>(FtpLogEntry);
			m_ftp.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(FtpProgressChanged);

			m_ftp.RemoteUser = m_sUserName;
			m_ftp.RemotePassword = m_sPassword;
			// Host, port, mode and credentials are read once here; later changes to UsePassive or
			// EnableSsl only update the fields.
			m_ftp.RemoteHost = Uri.Host;
			m_ftp.RemotePort = Uri.Port;
			m_ftp.UsePassive = m_bUsePassive;
			m_ftp.EnableSsl = m_enableSsl;
		}

		private bool HasMoreAttempts ()
		{
			// With ReconnectNumber 5, attempts 1 to 4 may retry and attempt 5 rethrows; a false
			// RetryFlag rethrows on the first failure.
			return m_bRetryFlag && m_reconnectAttempt < m_reconnectNumber;
		}

		private void FtpProgressChanged (object sender, ProgressChangedEventArgs e)
		{
			if (m_reportProgress != null)
			{
				// Step size from cumulative counts: reports of 4096 then 8192 bytes give steps of
				// 4096 and 4096.
				long lProgress = e.BytesSent - m_bytesSent;
				m_bytesSent = e.BytesSent;

				// SentBytes gets the running total and BytesRead this step.
				CUploadState state = new CUploadState(e.FileSize, e.BytesSent, lProgress, e.FileName);
				m_reportProgress((int) e.PercentDone, state);
			}
		}

		private void FtpLogEntry (object sender, LogEntryEventArgs e)
		{
			// Each log line is prefixed with C for client text or S for server text.
			string sIndicator = e.LogSide == LogSide.Client ? "C" : "S";
			RaiseLoggingEvent(this, new BrowserLoggingEventArgs(sIndicator + e.Text));
		}
	}
}
