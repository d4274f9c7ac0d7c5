/*
 * Synchronizes file sets in both directions between source folders and destination folders, and
 * the newer copy of each file wins. Items maps each destination path to a list of file-set
 * references. TransferItems turns every destination/reference pair into a CTransferItem through
 * the FileSetExtracter. ProcessTransfer handles one such item: it can wait for and take a stop
 * file in the destination, compare the source files with the destination listing, copy each file
 * in whichever direction is newer, and copy destination-only files back to the source root.
 * CFileSyncOptions holds the stop-file switch and marks itself dirty when the switch changes.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;

using Simple.FileFunctions;

using SimpleSend.Forms;
using SimpleSend.Utils.Network;
using SimpleSend.BLL.Utils;
using CFileInfo = SimpleSend.BLL.CFileSet.CFileInfo;

namespace SimpleSend.BLL
{
	#region CFileSync

	public class CFileSync: CBusinessObject, ITransfer
	{
		/// <summary>
		/// Raised for each source file that ProcessTransfer handles when doEvents is set; a failed
		/// file raises it too, with the exception passed in the event args.
		/// </summary>
		public event EventHandler<UploadedFileEventArgs> FileUploaded;
		public event EventHandler<UploadedFileEventArgs> FileNotUploaded;
		public event EventHandler<TransferErrorFileEventArgs> FileTransferError;

		/// <summary>
		/// Keyed by destination folder; each value lists the file-set references synced into that
		/// folder, and TransferItems skips a null list.
		/// </summary>
		private CSerializedSortedDictionary<string, List<string>> m_dicItems = new CSerializedSortedDictionary<string, List<string>>();
     
		private CFileSetExtracter m_FileSetExtracter = new CFileSetExtracter();
		private CFileSyncOptions m_Options = new CFileSyncOptions();

		public CFileSync(string sName, CSerializedSortedDictionary<string, List<string>> lstItems) : base(sName) 
		{
			m_dicItems = lstItems;
		}

		public CFileSync() { }

		#region Public Properties

		[XmlIgnore]
		public List<CTransferItem> TransferItems
		{
			get
			{
				// Rebuilt on every read, so each access calls GetFileSet again for every pair; two
				// destinations holding two references and one reference yield three items.
				List<CTransferItem> listItems = new List<CTransferItem>();

				foreach(string sDestination in this.m_dicItems.Keys)
				{
					List<string> lstSourcePatterns = m_dicItems[sDestination];

					if(lstSourcePatterns != null)
					{
						for(int counter = 0; counter < lstSourcePatterns.Count; counter++)
						{
							listItems.Add(new CTransferItem(sDestination, FileSetExtracter.GetFileSet(lstSourcePatterns[counter])));
						}
					}
				}
				return listItems;
			}
		}

		public CFileSyncOptions Options
		{
			get { return m_Options; }
			set { m_Options = value; }
		}

		public CSerializedSortedDictionary<string, List<string>> Items
		{
			get { return m_dicItems; }
			set { m_dicItems = value; }
		}
		/// <summary>
		/// Replaces this sync's mapping instead of adding to it: after the Clear, each key of
		/// cftToMerge is added with the same list object, so both syncs share those lists
		/// afterwards.
		/// </summary>
		public void Merge (CFileSync cftToMerge)
		{
			Items.Clear();
			foreach (string s in cftToMerge.Items.Keys)
			{
				Items.Add (s, cftToMerge.Items[s]);
			}
		}
		#endregion

		#region Private Methods

		private void CopyFile (string fileName, string absolutePath)
		{	
			#region set up directories
			// Builds every parent folder of the target path before copying, whichever separator
			// the path uses; a UNC path such as \\server\share\dir\f.txt keeps its server prefix.
			Directory.CreateDirectory(Path.GetDirectoryName(absolutePath));
			#endregion

			// Overwrite is on, so an existing target file is replaced; both directions of the sync
			// rely on this.
			File.Copy (fileName, absolutePath, true);
		}
		#endregion

		#region Public Methods

		public long Size 
		{ 
			get
			{
				return 0;
			} 
		}

		public CFileSetExtracter FileSetExtracter 
		{ 
			get
			{
				return m_FileSetExtracter;
			}
			set 
			{
				m_FileSetExtracter = value;
			}
		}
		#endregion

		#region ITransfer Members

		[XmlIgnore]
		public string TransferLogName
		{
			get 
			{
				// Gives the sync's name, a colon and the current local time to the second, so two
				// logs of the same sync started within one second get the same name.
				return string.Format ("{0}:{1}", sName, DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"));
			}
		}

		public void RaiseFileUploaded (object sender, UploadedFileEventArgs e)
		{
			FileUploaded (sender, e);
		}

		public void RaiseFileNotUploaded (object sender, UploadedFileEventArgs e)
		{
			FileNotUploaded (sender, e);
		}

		public void RaiseFileDownloaded (object sender, UploadedFileEventArgs e)
		{}

		public void RaiseRemoteFileRemoved (object sender, UploadedFileEventArgs e)
		{}

		public void RaiseTransferError (object sender, TransferErrorFileEventArgs e)
		{
			FileTransferError (sender, e);
		}

		public void SetHandlerFileUploaded (UploadedFileDelegate d)
		{
			// Each call adds one more handler, so registering the same delegate twice makes it run
			// twice per event.
			FileUploaded += new EventHandler<UploadedFileEventArgs>(d.Invoke);
		}

		public void SetHandlerFileNotUploaded (UploadedFileDelegate d)
		{
			FileNotUploaded += new EventHandler<UploadedFileEventArgs>(d.Invoke);
		}

		public void SetHandlerFileDownloaded (UploadedFileDelegate d)
		{}

		public void SetHandlerRemoteFileRemoved (UploadedFileDelegate d)
		{}

		public void SetHandlerTransferError (TransferErrorFileDelegate d)
		{
			FileTransferError += new EventHandler<TransferErrorFileEventArgs>(d.Invoke);
		}

		/// <summary>
		/// Syncs one transfer item. doEvents decides whether per-file results are raised, and an
		/// ApplicationException from a copy ends the whole run.
		/// </summary>
		public void ProcessTransfer (ReportProgressDelegate worker, CTransferItem item, bool doEvents, List<CFileSet> fileSets)
		{
			CFileSyncCollector dirComparer = new CFileSyncCollector();
			
			Dictionary<string, CFileInfo> dicDestinationFileInfo = dirComparer.GetFileInfos (item.Destination);
			List<CFileInfo> lstSourceFileInfos = item.FileSet.FileInfos;

			if (Options.UseStopFiles)
			{
				// Waits in five-second steps for as long as another run's stop file sits in the
				// destination folder; there is no timeout.
				while (File.Exists (item.Destination + "\\" + SimpleShared.Utils.RegSettings.Instance.StopFileName))
				{
					System.Threading.Thread.Sleep(5000);
				}
				// Takes the lock for this run. It is deleted when the run ends, also when an
				// exception ends it.
				StreamWriter sw = new StreamWriter (item.Destination + "\\" + SimpleShared.Utils.RegSettings.Instance.StopFileName);
				sw.Write (" ");
				sw.Close();
			}

			try
			{
				for (int counter = 0; counter < lstSourceFileInfos.Count; counter++)
				{
					string sDestination = item.Destination ;
					// The lookup key is the destination root with the source file's FullPathSuffix
					// appended, so a match requires the same relative layout on both sides.
					sDestination += lstSourceFileInfos[counter].FullPathSuffix;
				
					try
					{
						// The indexer throws when the destination has no matching file. The catch
						// below then falls through to a plain source-to-destination copy.
						CFileInfo fiDestinationFileInfo = (CFileInfo)dicDestinationFileInfo[sDestination];
						// Marking the match keeps this destination file out of the
						// destination-only pass at the end.
						fiDestinationFileInfo.Processed = true;

						// An equal timestamp also counts as destination-newer, so when both sides
						// have the same time the destination file is copied over the source, not
						// the other way round.
						if (fiDestinationFileInfo.ModifiedDate >= lstSourceFileInfos[counter].ModifiedDate)
						{
							string destination = item.Destination;
							destination += lstSourceFileInfos[counter].PathSuffix;

							// Copies the destination file back over the source file; the continue
							// skips the source-to-destination copy below.
							CopyFile (destination + "\\" + lstSourceFileInfos[counter].Name, lstSourceFileInfos[counter].FullPath);
							continue;
						}
					}
				
					catch (Exception ex)
					{
						// Only a missing destination file falls through to the plain copy. A failed
						// copy back is reported, and the newer destination file is left as it is.
						if (!(ex is KeyNotFoundException))
						{
							if (doEvents)
							{
								RaiseFileUploaded (this, new UploadedFileEventArgs(lstSourceFileInfos[counter].FullPath, ex));
							}
							continue;
						}
					}
					// Reached when the destination has no such file or its copy is older: the
					// source file creates or overwrites the destination copy under the same
					// relative folder.
					try
					{
						string destination = item.Destination;
						destination += lstSourceFileInfos[counter].PathSuffix;

						CopyFile (lstSourceFileInfos[counter].FullPath, destination + "\\" + lstSourceFileInfos[counter].Name);

						if (doEvents)
						{
							RaiseFileUploaded (this, new UploadedFileEventArgs(lstSourceFileInfos[counter].FullPath));
						}
					}
					catch (Exception ex)
					{
	                    // An ApplicationException from the copy aborts the rest of the run instead
	                    // of being reported for the file.
	                    if (ex is ApplicationException)
	                    {
	                        throw ex;
	                    }
						// Any other copy failure is reported for this file, and the loop moves on
						// to the next one.
						if (doEvents)
						{
							RaiseFileUploaded (this, new UploadedFileEventArgs(lstSourceFileInfos[counter].FullPath, ex));
						}
					}
				}
			
				// Destination files with no source counterpart are copied into the source tree. The
				// source root is taken from the first source file, or from the set's folder when the
				// set has no files.
				string sSourceRoot = lstSourceFileInfos.Count > 0 ? lstSourceFileInfos[0].PathPrefix : item.FileSet.GetBaseDirectory;
				foreach (KeyValuePair<string, CFileInfo> pair in dicDestinationFileInfo)
				{
					CFileInfo currentItem = pair.Value;

					// Unmatched files are copied under the source root with their own suffix; a
					// failure here is not caught per file and ends the run.
					if (! currentItem.Processed)
					{
						CopyFile (currentItem.FullPath, sSourceRoot + currentItem.FullPathSuffix);
					}
				}
			}
			finally
			{
				if (Options.UseStopFiles)
				{
					File.Delete (item.Destination + "\\" + SimpleShared.Utils.RegSettings.Instance.StopFileName);
				}
			}
		}
		#endregion
		#region IBusinessObject Members

		public override IComponentForm GetForm()
		{
			return CComponentFormHelper.GetForm<FileSyncForm>(this);
		}

		public override IOptionsControl GetOptionsControl()
		{
			return CComponentFormHelper.GetOptionsControl<SimpleSend.TabPages.FileSyncOptionsControl>(this);
		}

		public override COptionsObject GetOptionsObject()
		{
			// Returns the same instance that ProcessTransfer reads, so edits made through it take
			// effect on the next run.
			return m_Options;
		}

		#endregion

		#region CBaseItem Members


		/// <summary>
		/// Renames the sync itself or a file set it sends, in place in each destination's list.
		/// </summary>
		public override void ChangeReferences(string oldName, string newName)
		{
			base.ChangeReferences(oldName, newName);
			foreach (List<string> fileSets in m_dicItems.Values)
			{
				// Only the first matching entry in each list is renamed; a null list gives -1 and
				// is skipped.
				int index = fileSets == null ? -1 : fileSets.IndexOf(oldName);
				if (index >= 0)
					fileSets[index] = newName;
			}
		}

		#endregion

    
	}
	#endregion

    public class CFileSyncOptions : COptionsObject
    {
        #region Fields

        private bool m_bUseStopFiles;
        #endregion

        #region Public Properties

        public bool UseStopFiles
        {
            get
            {
                return m_bUseStopFiles;
            }
            set
            {
                // MarkDirty runs only on a real change, so setting the same value again leaves the
                // dirty state as it is.
                if (m_bUseStopFiles != value)
                {
                    m_bUseStopFiles = value;
                    this.MarkDirty();
                }
            }
        }
        #endregion
    }
}
