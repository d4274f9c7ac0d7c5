/*
 * Describes a set of files to pick up and builds its file lists on demand. The files come either
 * from listed files and directories with masks, or from index files read through CSimpleIndexFile.
 * RefreshFiles must run before FileNames, FileInfos or Size give current results. It builds two
 * lists from the same sources: FileInfos, whose entries carry folder, prefix and size data, and
 * FileNames, plain paths. Each list is filtered by the size options on its own. CListItems writes
 * the mixed file and directory items to XML inside wrapper elements and reads them back, and
 * CFileSetOptions holds the settings and marks itself dirty on each real change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using SimpleShared.Utils;
using Simple.FileFunctions;
using DebugLog = SimpleShared.Utils.DebugLog;


namespace SimpleSend.BLL
{
    /// <summary>
    /// A named business object whose items and options decide which files RefreshFiles collects;
    /// the collected lists are runtime state and are not written to XML.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(CFileSet))]
    public class CFileSet : CBusinessObject
    {
        /// <summary>
        /// The items listed by the user; ignored by RefreshFiles when the options say to load files
        /// from an index.
        /// </summary>
        private CListItems lstItems = new CListItems();
        private CFileSetOptions options = new CFileSetOptions();

        /// <summary>
        /// Both lists stay empty until RefreshFiles runs, and each refresh replaces them with new
        /// list objects.
        /// </summary>
        private List<string> m_lstFileNames = new List<string>();
        private List<CFileInfo> m_lstFileInfos = new List<CFileInfo>();

        public CFileSet()
            : base()
        {
        }
        /// <summary>
        /// Keeps the passed list object itself, so later changes to it by the caller show in Items.
        /// </summary>
        public CFileSet(string sName, CListItems lstItems)
            : base(sName)
        {
            this.lstItems = lstItems;
        }

        public CFileSetOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }
        public CListItems Items
        {
            get
            {
                return lstItems;
            }
            set
            {
                lstItems = value;
            }
        }

        /// <summary>
        /// Sums the lengths of the names RefreshFiles collected, skipping names no longer on disk,
        /// so it is 0 before any refresh and reflects sizes at the moment of the call.
        /// </summary>
        public long Size
        {
            get
            {
                long lSize = 0;

                List<string> lstNames = this.FileNames;
                for (int i = 0; i < lstNames.Count; i++)
                {
                    if (File.Exists(lstNames[i]))
                    {
                        FileInfo fi = new FileInfo(lstNames[i]);
                        lSize += fi.Length;
                    }
                }

                return lSize;
            }


            
        }

        /// <summary>
        /// Rebuilt by every RefreshFiles call, so a reference taken before a refresh keeps the old
        /// list.
        /// </summary>
        [XmlIgnore]
        public List<string> FileNames
        {
            get { return m_lstFileNames; }
        }

        [XmlIgnore]
        public List<CFileInfo> FileInfos
        {
            get
            {
                return m_lstFileInfos;
            }
        }

        /// <summary>
        /// Returns a folder for the set: in index mode the expanded prefix, otherwise the name of a
        /// directory item, or an empty string when there is none.
        /// </summary>
        public string GetBaseDirectory
        {
            get 
            {
                string sFolder = string.Empty;

                // In index mode the prefix is returned even when PrefixFileNames is off.
                if (Options.LoadFilesFromIndex)
                {
                    //We need to get at least one folder and one filename...so we have to find it in the index file..yay
                    sFolder = StringHelper.ReplaceSimpleIndexFolders(options.Prefix);

                }
                else
                {
                    // The loop does not stop at a match, so with several directory items the last
                    // one's name is returned.
                    List<IFileSetItem> lst = this.Items;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        if (lst[i] is CDirectory)
                        {
                            sFolder = ((lst[i]) as CDirectory).Name;
                        }
                    }

                }
                   
                return sFolder;


            }
            
        }

        /// <summary>
        /// Runs two passes over the same source, first filling FileInfos and then FileNames, and
        /// applies the size filter after each pass; in index mode every index file is read once per
        /// pass.
        /// </summary>
        public void RefreshFiles()
        {
            DebugLog.AddToLog("Refreshing files for file set " + this.Name,DiagLevel.Full);

            // New list objects rather than Clear, so a caller holding the old list keeps its old
            // contents.
            m_lstFileInfos = new List<CFileInfo>();
            List<string> lstTemp = new List<string>();

            if (Options.LoadFilesFromIndex)
            {
                // The prefix is only used when PrefixFileNames is on; an empty prefix later
                // selects the one-argument CFileInfo constructor.
                string sPrefix = options.PrefixFileNames ? StringHelper.ReplaceSimpleIndexFolders(options.Prefix) : string.Empty;
                string sIndex = StringHelper.ReplaceSimpleIndexFolders(options.IndexFileName);

                // A wildcard in the index file name means several index files, each read in turn.
                if (sIndex.Contains("*"))
                {
                    // The CDirectory string constructor splits the name at its last backslash into
                    // folder and mask, so each matching file in that folder is treated as an index
                    // file.
                    CDirectory cdir = new CDirectory(sIndex);
                    foreach (string sFile in cdir.Files)
                    {
                        DebugLog.AddToLog("Extracting files from Index File:" + sFile,DiagLevel.Full);
                        CSimpleIndexFile csf = new CSimpleIndexFile(StringHelper.ReplaceSimpleIndexFolders(sFile), sPrefix);
                        lstTemp = csf.GetFilesFromIndexFile();

                        for (int j = 0; j < lstTemp.Count; j++)
                        {
                            // With a prefix, the entry's PathSuffix becomes the folder with the
                            // prefix removed; without one, the entry has no prefix and PathSuffix
                            // is the whole folder.
                            if (sPrefix != string.Empty)
                            {
                                m_lstFileInfos.Add(new CFileInfo(lstTemp[j], sPrefix));
                            }
                            else
                            {
                                m_lstFileInfos.Add(new CFileInfo(lstTemp[j]));
                            }

                            DebugLog.AddToLog("Found file " + lstTemp[j] + " and added it.",DiagLevel.Full);
                        }
                    }
                }
                else
                {


                    //If the inde filename has been specified...then let's take them from there
                    CSimpleIndexFile csf = new CSimpleIndexFile(StringHelper.ReplaceSimpleIndexFolders(options.IndexFileName), sPrefix);

                    DebugLog.AddToLog("Extracting files from Index File:" + StringHelper.ReplaceSimpleIndexFolders(options.IndexFileName),DiagLevel.Full);

                    lstTemp = csf.GetFilesFromIndexFile();

                    for (int j = 0; j < lstTemp.Count; j++)
                    {
                        if (sPrefix != string.Empty)
                        {
                            m_lstFileInfos.Add(new CFileInfo(lstTemp[j], sPrefix));
                        }
                        else
                        {
                            m_lstFileInfos.Add(new CFileInfo(lstTemp[j]));
                        }

                        DebugLog.AddToLog("Found file " + lstTemp[j] + " and added it.",DiagLevel.Full);
                    }
                }
            }
            else
            {
                //No index file...process based on the directories and the masks
                List<IFileSetItem> lstItems = this.Items;

                for (int i = 0; i < lstItems.Count; i++)
                {
                    // Only directories honour these flags. CFile ignores the setter, so copying
                    // the flags to it would have no effect. Copied here, before either pass lists
                    // the files, so both passes use the current options.
                    if (lstItems[i] is CDirectory)
                    {
                        lstItems[i].IncludeHidden = Options.IncludeHidden;
                        lstItems[i].IncludeSystem = Options.IncludeSystem;
                    }

                    // Files is a property that lists the directory again on each access, so this
                    // loop rescans once per file. The item's own name is passed as the prefix: a
                    // directory gives its folder, and a file gives its own path, which the
                    // constructor turns into the file's folder.
                    for (int j = 0; j < lstItems[i].Files.Count; j++)
                    {
                        m_lstFileInfos.Add(new CFileInfo(lstItems[i].Files[j], lstItems[i].Name));
                    }
                }
            }

            // The filter uses the size each entry read when it was created, which is 0 when
            // reading failed.
            if (Options.IgnoreFileSize)
            {
                for (int i = 0; i < m_lstFileInfos.Count; i++)
                {
                    long lIgnoreSize = Options.FileSizeToIgnore;

                    // Scales the threshold to bytes: for example 5 with Kilobytes gives 5120, and
                    // 2 with Megabytes gives 2097152. Bytes leaves the number unchanged.
                    switch (Options.IgnoreFileSizeType)
                    {
                        case FileSizeType.Kilobytes:
                            lIgnoreSize = lIgnoreSize * 1024;
                            break;
                        case FileSizeType.Megabytes:
                            lIgnoreSize = (lIgnoreSize * 1024) * 1024;
                            break;

                    }



                    // Only files strictly smaller than the threshold are removed; a 5120-byte file
                    // with a 5 KB threshold stays.
                    if (m_lstFileInfos[i].FileSize < lIgnoreSize)
                    {
                        string sRemoved = m_lstFileInfos[i].FullPath;

                        // After RemoveAt the next entry moves into slot i, so i is stepped back to
                        // test it on the next round.
                        m_lstFileInfos.RemoveAt(i);
                        i--;

                        DebugLog.AddToLog(sRemoved + " removed for file size.",DiagLevel.Full);

                    }
                }

            }

            // Second pass: builds the plain name list from the same source as the first pass.
            m_lstFileNames = new List<string>();

            if (Options.LoadFilesFromIndex)
            {
                string sPrefix = options.PrefixFileNames ? StringHelper.ReplaceSimpleIndexFolders(options.Prefix) : string.Empty;
                string sIndex = StringHelper.ReplaceSimpleIndexFolders(options.IndexFileName);

                // The index files are listed and read again here, so a file changed between the
                // passes can make the two lists differ.
                if (sIndex.Contains("*"))
                {
                    CDirectory cdir = new CDirectory(sIndex);
                    foreach (string sFile in cdir.Files)
                    {


                        CSimpleIndexFile csf = new CSimpleIndexFile(StringHelper.ReplaceSimpleIndexFolders(sFile), sPrefix);
                        lstTemp = csf.GetFilesFromIndexFile();

                        for (int j = 0; j < lstTemp.Count; j++)
                        {
                            m_lstFileNames.Add(lstTemp[j]);
                        }
                    }

                }
                else
                {

                    //If the inde filename has been specified...then let's take them from there
                    CSimpleIndexFile csf = new CSimpleIndexFile(StringHelper.ReplaceSimpleIndexFolders(options.IndexFileName), sPrefix);
                    // The returned list is used as FileNames directly.
                    m_lstFileNames = csf.GetFilesFromIndexFile();
                }



            }
            else
            {
                //No index file...process based on the directories and the masks
                List<IFileSetItem> lstItems = this.Items;

                for (int i = 0; i < lstItems.Count; i++)
                {
                    // The items carry the hidden and system flags the FileInfos pass copied.
                    m_lstFileNames.AddRange(lstItems[i].Files);

                    for (int j = 0; j < lstItems[i].Files.Count; j++)
                    {
                        DebugLog.AddToLog("Added " + lstItems[i].Files[j],DiagLevel.Full);
                    }
                }
            }

            //Check sizes against the Options
            if (Options.IgnoreFileSize)
            {
                // Unlike the FileInfos pass, this reads the size from disk now. A name that does
                // not exist counts as size 0, as in the FileInfos pass.
                for (int i = 0; i < m_lstFileNames.Count; i++)
                {
                    FileInfo fi = new FileInfo(m_lstFileNames[i]);

                    long lIgnoreSize = Options.FileSizeToIgnore;

                    switch (Options.IgnoreFileSizeType)
                    {
                        case FileSizeType.Kilobytes:
                            lIgnoreSize = lIgnoreSize * 1024;
                            break;
                        case FileSizeType.Megabytes:
                            lIgnoreSize = (lIgnoreSize * 1024) * 1024;
                            break;

                    }



                    if ((fi.Exists ? fi.Length : 0) < lIgnoreSize)
                    {

                        m_lstFileNames.RemoveAt(i);
                        i--;
                    }
                }

            }


        }

        /// <summary>
        /// Copies option groups only when they are switched on in the other set, so an off setting
        /// there never turns off this set's setting. Items are added by name.
        /// </summary>
        public void Merge(CFileSet cfsToMerge)
        {
            //Merge index information
            if (cfsToMerge.Options.LoadFilesFromIndex)
            {
                this.Options.IndexFileName = cfsToMerge.Options.IndexFileName;
                this.Options.LoadFilesFromIndex = cfsToMerge.Options.LoadFilesFromIndex;
            }

            //Merge prefix information
            if (cfsToMerge.Options.PrefixFileNames)
            {
                this.Options.PrefixFileNames = cfsToMerge.Options.PrefixFileNames;
                this.Options.Prefix = cfsToMerge.Options.Prefix;
            }

            //Merge Move Information
            if (cfsToMerge.Options.MoveFiles)
            {
                this.Options.MoveFiles = cfsToMerge.Options.MoveFiles;
                this.Options.MovePath = cfsToMerge.Options.MovePath;
            }

            // Items are matched by Name with ordinal, case-sensitive string equality. Items added
            // earlier in this loop are in Items, so a second item with the same name in the other
            // set is also skipped.
            if (cfsToMerge.Items.Count > 0)
            {
                foreach (IFileSetItem cfstItem in cfsToMerge.Items)
                {
                    //Determine if it's in here already
                    if (this.Items.Count > 0)
                    {
                        bool bFound = false;
                        foreach (IFileSetItem cfstExisting in this.Items)
                        {
                            if (cfstItem.Name == cfstExisting.Name)
                            {
                                bFound = true;
                                break;
                            }
                        }

                        if (!bFound)
                        {
                            // The same item object is added, so both sets then share it.
                            this.Items.Add(cfstItem);
                        }

                    }
                    else
                    {
                        this.Items.Add(cfstItem);
                    }
                }
            }



        }

        /// <summary>
        /// Both UI lookups pass this set to the helper so the form or control works on this object.
        /// </summary>
        public override SimpleSend.Forms.IComponentForm GetForm()
        {
            return CComponentFormHelper.GetForm<SimpleSend.Forms.FileSetForm>(this);
        }

        public override IOptionsControl GetOptionsControl()
        {
            return CComponentFormHelper.GetOptionsControl<SimpleSend.TabPages.FileSetOptionsControl>(this);
        }

        /// <summary>
        /// Returns the live options object, so changes made through it apply to this set at once.
        /// </summary>
        public override COptionsObject GetOptionsObject()
        {
            return options;
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void ChangeReferences(string oldName, string newName)
        {
            base.ChangeReferences(oldName, newName);
        }


        /// <summary>
        /// One collected file: its name, its folder without a trailing separator, an optional
        /// folder prefix, and the size and write time read when it was created. Path joins use a
        /// backslash.
        /// </summary>
        public class CFileInfo
        {
            private string m_sName = string.Empty, m_sPath = string.Empty, m_sPathPrefix = string.Empty;
            private DateTime m_dtModified;
            /// <summary>
            /// Maps a transfer name to whether that transfer has processed the file.
            /// </summary>
            private Dictionary<string, bool> m_dicProcessed;
            private long m_lSize;
            private bool m_bProcessed, m_bTransferred;

            /// <summary>
            /// Reads file data from sPath as given and has no try block, so an error reading the
            /// size goes to the caller.
            /// </summary>
            public CFileInfo(string sName, string sPath, string sPathPrefix)
            {
                m_sName = sName;
                m_sPath = sPath;
                m_sPathPrefix = sPathPrefix;

                FileInfo fi = new FileInfo(m_sPath);
                m_dtModified = fi.LastWriteTime;
                m_lSize = fi.Length;

                m_dicProcessed = new Dictionary<string, bool>();
                m_bTransferred = false;
            }

            /// <summary>
            /// Expects a full path. The folder is the path's directory part, without a trailing
            /// separator.
            /// </summary>
            public CFileInfo(string sName)
            {
                //Assume it's the full path
                m_sName = System.IO.Path.GetFileName(sName);
                m_sPath = System.IO.Path.GetDirectoryName(sName);
                m_sPathPrefix = string.Empty;

                // Any error reading the file is swallowed; the size then stays 0, which the size
                // filter treats as smaller than any positive threshold.
                FileInfo fi = new FileInfo(m_sPath + @"\" + m_sName);
                try
                {
                    m_dtModified = fi.LastWriteTime;
                    m_lSize = fi.Length;
                }
                catch
                {
                }

                m_dicProcessed = new Dictionary<string, bool>();
                m_bTransferred = false;
            }

            public CFileInfo(string sName, string sPathPrefix)
            {
                //Assume it's the full path
                m_sName = System.IO.Path.GetFileName(sName);

                // The folder without a trailing separator, whichever separator the path uses. For
                // example, "C:\In\sub\a.txt" gives "C:\In\sub".
                m_sPath = System.IO.Path.GetDirectoryName(sName);
                // A file item passes its own path as the prefix. For "C:\In\a.txt" the prefix
                // becomes "C:\In", so PathSuffix is empty and FullPathSuffix is "\a.txt".
                if (sName == sPathPrefix)
                {
                    m_sPathPrefix = m_sPath;
                }
                else
                {
                    m_sPathPrefix = sPathPrefix;
                }

                FileInfo fi = new FileInfo(m_sPath + @"\" + m_sName);
                try
                {
                    m_dtModified = fi.LastWriteTime;
                    m_lSize = fi.Length;
                }
                catch
                {
                }

                m_dicProcessed = new Dictionary<string, bool>();
                m_bTransferred = false;
            }

            /// <summary>
            /// Unlike the other constructors, this one creates no processed dictionary and reads no
            /// file data.
            /// </summary>
            public CFileInfo()
            {
            }

            public bool Processed
            {
                get
                {
                    return m_bProcessed;
                }
                set
                {
                    m_bProcessed = value;
                }
            }

            public bool Transferred
            {
                get
                {
                    return m_bTransferred;
                }
                set
                {
                    m_bTransferred = value;
                }
            }
            public string Name
            {
                get
                {
                    return m_sName;
                }
                // The new name is tried first as a full path, then under the current folder; if
                // neither exists the old write time stays. The size is never re-read.
                set
                {
                    m_sName = value;

                    if (File.Exists(m_sName))
                        m_dtModified = File.GetLastWriteTime(m_sName);
                    else
                    {
                        if (File.Exists(m_sPath + @"\" + m_sName))
                            m_dtModified = File.GetLastWriteTime(m_sPath + @"\" + m_sName);
                    }
                }
            }

            public string Path
            {
                get
                {
                    return m_sPath;
                }
                // Only the write time is re-read, and only when the file exists in the new folder.
                set
                {
                    m_sPath = value;

                    if (File.Exists(m_sPath + @"\" + m_sName))
                        m_dtModified = File.GetLastWriteTime(m_sPath + @"\" + m_sName);
                }
            }

            public string PathPrefix
            {
                get
                {
                    return m_sPathPrefix;
                }
                set
                {
                    m_sPathPrefix = value;

                }
            }

            /// <summary>
            /// Replace removes every occurrence of the prefix in the folder. For example, folder
            /// "C:\In\sub" with prefix "C:\In" gives "\sub".
            /// </summary>
            public string PathSuffix
            {
                get
                {
                    return m_sPathPrefix == string.Empty ? m_sPath : m_sPath.Replace(m_sPathPrefix, string.Empty);
                }
            }

            public string FullPath
            {
                get
                {
                    return m_sPath + @"\" + m_sName;
                }
            }

            /// <summary>
            /// With the example above and name "a.txt", this gives "\sub\a.txt".
            /// </summary>
            public string FullPathSuffix
            {
                get
                {
                    return PathSuffix + @"\" + m_sName;
                }
            }

            public DateTime ModifiedDate
            {
                get
                {
                    return m_dtModified;
                }
            }

            public long FileSize
            {
                get
                {
                    return m_lSize;
                }
            }

            /// <summary>
            /// The indexer set adds the key or overwrites it, so marking an entry that AddTransfer
            /// made changes its flag from false to true.
            /// </summary>
            public void AddProcessed(string processed_transfer)
            {
                try
                {
                    m_dicProcessed[processed_transfer] = true;
                }
                catch
                {
                    m_dicProcessed.Add(processed_transfer, true);
                }
            }

            /// <summary>
            /// Dictionary.Add throws when the key is already there, so a transfer can be registered
            /// only once per file.
            /// </summary>
            public void AddTransfer(string sTransfer)
            {
                m_dicProcessed.Add(sTransfer, false);
            }

            /// <summary>
            /// A missing key makes the indexer throw, which is turned into false, so an unknown
            /// transfer and a registered but unprocessed one read the same.
            /// </summary>
            public bool IsProcessed(string processed_transfer)
            {
                try
                {
                    return m_dicProcessed[processed_transfer];
                }
                catch
                {
                    return false;
                }
            }


        }


        //CFile, CDirectory
        [Serializable()]
        public class CFile : IFileSetItem
        {
            /// <summary>
            /// A single file item; the name is its full path, and it lists just that path.
            /// </summary>
            private string m_sName = string.Empty;

            public CFile(string sName)
            {
                m_sName = sName;
            }

            public CFile()
            {
            }

            public string Name
            {
                get
                {
                    return m_sName;
                }
                set
                {
                    m_sName = value;
                }
            }


            /// <summary>
            /// Returns the name whether or not the file exists; existence is not checked here.
            /// </summary>
            [XmlIgnore]
            public List<string> Files
            {
                get
                {
                    return new List<string>() { m_sName };
                }
            }

            /// <summary>
            /// FileInfo.Length throws when the file does not exist.
            /// </summary>
            [XmlIgnore]
            public long Size
            {
                get
                {
                    FileInfo fi = new FileInfo(m_sName);
                    return fi.Length;
                }
            }

            public bool IncludeHidden
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

            public bool IncludeSystem
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

            public override string ToString()
            {
                return Name;
            }
        }
        /// <summary>
        /// A folder with a file mask and an optional recursive flag; its hidden and system flags
        /// are copied from the set's options by RefreshFiles.
        /// </summary>
        [Serializable()]
        public class CDirectory : IFileSetItem
        {
            private bool m_bProcessSubDirs = false, m_bIncludeSystem = false, m_bIncludeHidden = false;
            private string m_sName = string.Empty, m_sMask = string.Empty;

            public CDirectory(string sName, string sMask, bool bProcessSubDirs)
            {
                m_sName = sName;
                m_sMask = sMask;
                m_bProcessSubDirs = bProcessSubDirs;
            }

            public CDirectory()
            {
            }

            /// <summary>
            /// Parses a string of the form folder\mask, with an optional "/R" at the end to search
            /// subfolders.
            /// </summary>
            public CDirectory(string sDirectoryString)
            {
                m_bProcessSubDirs = false;


                // Substring here needs at least two characters and throws on a shorter string.
                if (sDirectoryString.Substring(sDirectoryString.Length - 2) == "/R")
                {
                    m_bProcessSubDirs = true;
                    sDirectoryString = sDirectoryString.Substring(0, sDirectoryString.Length - 2);
                }

                // The first .* is greedy, so group 1 takes everything before the last backslash.
                // For example "C:\In\sub\*.txt" gives folder "C:\In\sub" and mask "*.txt".
                Match m = Regex.Match(sDirectoryString, @"(.*)\\(.*$)");

                if (m.Groups.Count == 3)
                {
                    m_sMask = m.Groups[2].Value;
                    m_sName = m.Groups[1].Value;
                }
            }

            /// <summary>
            /// The explicit flag replaces whatever "/R" in the string set.
            /// </summary>
            public CDirectory(string sDirectoryString, bool bProcessSubDirs)
                : this(sDirectoryString)
            {
                this.m_bProcessSubDirs = bProcessSubDirs;
            }

            public bool ProcessSubDirs
            {
                get
                {
                    return m_bProcessSubDirs;
                }
                set
                {
                    m_bProcessSubDirs = value;
                }
            }
            public bool IncludeHidden
            {
                get
                {
                    return m_bIncludeHidden;
                }
                set
                {
                    m_bIncludeHidden = value;
                }
            }
            public bool IncludeSystem
            {
                get
                {
                    return m_bIncludeSystem;
                }
                set
                {
                    m_bIncludeSystem = value;
                }
            }
            public string Name
            {
                get
                {
                    return m_sName;
                }
                set
                {
                    m_sName = value;
                }
            }

            /// <summary>
            /// Searches the folder with the mask on every read; a folder that does not exist gives
            /// an empty list.
            /// </summary>
            [XmlIgnore]
            public List<string> Files
            {
                get
                {
                    List<string> lstFiles = new List<string>();

                    if (Directory.Exists(m_sName))
                    {
                        string[] asTemp = Directory.GetFiles(m_sName, this.m_sMask, m_bProcessSubDirs == true ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

                        if (asTemp != null)
                        {
                            // Any path containing the stop file name, compared without case, is
                            // left out, including the stop file itself.
                            foreach (string sTemp in asTemp)
                            {
                                //Always return the file...unless the File Attribute has been set
                                if (!(sTemp.ToUpper().Contains(RegSettings.Instance.StopFileName.ToUpper())))
                                {
                                    // Files that are neither hidden nor system are always kept. A
                                    // hidden file is kept only with IncludeHidden, and a system
                                    // file only with IncludeSystem; a file that is both is kept if
                                    // either flag is on.
                                    if ((File.GetAttributes(sTemp) & FileAttributes.Hidden) != FileAttributes.Hidden && (File.GetAttributes(sTemp) & FileAttributes.System) != FileAttributes.System)
                                    {
                                        lstFiles.Add(sTemp);
                                    }
                                    else if (m_bIncludeHidden && (File.GetAttributes(sTemp) & FileAttributes.Hidden) == FileAttributes.Hidden)
                                    {
                                        lstFiles.Add(sTemp);
                                    }
                                    else if (m_bIncludeSystem && (File.GetAttributes(sTemp) & FileAttributes.System) == FileAttributes.System)
                                    {
                                        lstFiles.Add(sTemp);
                                    }
                                }
                            }
                        }
                    }

                    return lstFiles;
                }
            }

            [XmlIgnore]
            public long Size
            {
                // Unlike Files, this throws when the folder does not exist, and it counts hidden
                // and system files; only stop-file paths are left out.
                get
                {
                    //Get all data
                    string[] asFiles = Directory.GetFiles(m_sName, this.m_sMask, m_bProcessSubDirs == true ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);

                    long lSize = 0;
                    for (int i = 0; i < asFiles.Length; i++)
                    {
                        FileInfo fi = new FileInfo(asFiles[i]);

                        if (!(asFiles[i].ToUpper().Contains(RegSettings.Instance.StopFileName.ToUpper())))
                            lSize += fi.Length;
                    }
                    return lSize;
                }
            }
            public string Mask
            {
                get
                {
                    return m_sMask;
                }
                set
                {
                    m_sMask = value;
                }
            }

            /// <summary>
            /// For example, folder "C:\In", mask "*.txt" and subfolders on give "C:\In\*.txt /R".
            /// </summary>
            public override string ToString()
            {
                string sOptions = string.Empty;

                if (m_bProcessSubDirs)
                    sOptions = " /R";

                return Path.Combine(m_sName, m_sMask + sOptions);
            }
        }

        /// <summary>
        /// Shared shape of file and directory items, so RefreshFiles and Merge can treat both
        /// alike.
        /// </summary>
        public interface IFileSetItem
        {
            string Name { get; }

            List<string> Files { get; }

            long Size { get; }
            bool IncludeHidden { get; set; }
            bool IncludeSystem { get; set; }
        }
    }
    /// <summary>
    /// The item list of a file set, with its own XML form, since the list mixes two item types.
    /// </summary>
    public class CListItems : List<CFileSet.IFileSetItem>, IXmlSerializable
    {

        //Xml Tags
        private const string ELEMENT = "ListItems";

        private const string ITEM_FILE = "File";
        private const string ITEM_DIRECTORY = "Directory";

        private const string ITEMS = "Items";




        #region IXmlSerializable Members

        /// <summary>
        /// No schema is supplied, which is the usual return for IXmlSerializable.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }
        /// <summary>
        /// Writes a ListItems element with one File or Directory wrapper per item, each holding
        /// that item's XmlSerializer output.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer cFile = new XmlSerializer(typeof(CFileSet.CFile));
            XmlSerializer cDirectory = new XmlSerializer(typeof(CFileSet.CDirectory));


            writer.WriteStartElement(ELEMENT);

            for (int i = 0; i < this.Count; i++)
            {
                // Any item that is not a CFile is written as a directory.
                if (this[i] is CFileSet.CFile)
                {
                    writer.WriteStartElement(ITEM_FILE);
                    cFile.Serialize(writer, (this[i] as CFileSet.CFile));
                }
                else
                {
                    writer.WriteStartElement(ITEM_DIRECTORY);
                    cDirectory.Serialize(writer, (this[i] as CFileSet.CDirectory));
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();

        }

        /// <summary>
        /// Expects the reader on the element that wraps the list, and reads through the end of that
        /// wrapper.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer cFile = new XmlSerializer(typeof(CFileSet.CFile));
            XmlSerializer cDirectory = new XmlSerializer(typeof(CFileSet.CDirectory));

            // Steps past the start tag of the wrapper element to reach ListItems.
            reader.Read();

            reader.ReadStartElement(ELEMENT);

            // Each round reads one wrapper, deserializes the item inside it by the wrapper's name,
            // and consumes the wrapper's end tag; a name other than File is read as a directory.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                CFileSet.IFileSetItem item;
                if (reader.Name == ITEM_FILE)
                {
                    reader.ReadStartElement(ITEM_FILE);
                    item = (CFileSet.CFile)cFile.Deserialize(reader);
                }
                else
                {
                    reader.ReadStartElement(ITEM_DIRECTORY);
                    item = (CFileSet.CDirectory)cDirectory.Deserialize(reader);
                }

                this.Add(item);

                reader.ReadEndElement();
            }

            // An empty list is written as a self-closing ListItems, which ReadStartElement
            // consumes whole. The reader then stands on the end tag of Items, which the next call
            // consumes, so the method returns. Otherwise that call consumes the end of ListItems
            // and the last one consumes the end of Items.
            string s = reader.Name;
            reader.ReadEndElement();

            if (s == ITEMS)
            {
                //If we have this attribute...it means we're done
                return;
            }

            reader.ReadEndElement();
        }


        #endregion
    }

    
    /// <summary>
    /// Settings of a file set; each setter calls MarkDirty only when the value actually changes.
    /// </summary>
    public class CFileSetOptions : COptionsObject
    {
        private string m_sIndexFileName = string.Empty, m_sPrefix = string.Empty,
            m_sMovePath = string.Empty;

        /// <summary>
        /// Recreating subfolders is on by default; every other flag starts off.
        /// </summary>
        private bool m_bRecreateSubDirs = true;

        public CFileSetOptions()
            : base()
        {
        }


        private bool m_bLoadFilesFromIndex = false, m_bPrefixFilenames = false, m_bRemoveFiles = false,
            m_bMoveFiles = false, m_bHiddenFiles = false, m_bSystemFiles = false, m_bUseStopFiles = false,
            m_bIgnoreFileSize = false;

        /// <summary>
        /// With the default threshold of 0 bytes, turning on IgnoreFileSize removes nothing, since
        /// no size is below 0.
        /// </summary>
        private long m_lIgnoreFileSize = 0;
        private FileSizeType m_fstIgnoreFileSize = FileSizeType.Bytes;

        private bool m_bWaitOnFiles = false;


        public bool WaitOnFiles
        {
            get 
            {
                return m_bWaitOnFiles;
            }
            set 
            {
                // Setting the same value again leaves the dirty state untouched.
                if (m_bWaitOnFiles != value)
                {
                    m_bWaitOnFiles = value;
                    this.MarkDirty();
                }
            }
        }

        public bool IgnoreFileSize
        {
            get
            {
                return m_bIgnoreFileSize;
            }
            set
            {
                if (m_bIgnoreFileSize != value)
                {
                    m_bIgnoreFileSize = value;
                    this.MarkDirty();
                }
            }
        }
        public long FileSizeToIgnore
        {
            get
            {
                return m_lIgnoreFileSize;
            }
            set
            {
                if (m_lIgnoreFileSize != value)
                {
                    m_lIgnoreFileSize = value;
                    this.MarkDirty();
                }
            }
        }
        public FileSizeType IgnoreFileSizeType
        {
            get
            {
                return m_fstIgnoreFileSize;
            }
            set
            {
                if (m_fstIgnoreFileSize != value)
                {
                    m_fstIgnoreFileSize = value;
                    this.MarkDirty();
                }
            }
        }

        public bool LoadFilesFromIndex
        {
            get
            {
                return m_bLoadFilesFromIndex;
            }
            set
            {
                if (m_bLoadFilesFromIndex != value)
                {
                    m_bLoadFilesFromIndex = value;
                    this.MarkDirty();
                }
            }
        }
        public string IndexFileName
        {
            get
            {
                return m_sIndexFileName;
            }
            set
            {
                if (m_sIndexFileName != value)
                {
                    m_sIndexFileName = value;
                    this.MarkDirty();
                }
            }
        }

        public bool PrefixFileNames
        {
            get
            {
                return m_bPrefixFilenames;
            }
            set
            {
                if (m_bPrefixFilenames != value)
                {
                    m_bPrefixFilenames = value;
                    this.MarkDirty();
                }
            }
        }
        public string Prefix
        {
            get
            {
                return m_sPrefix;
            }
            set
            {
                if (m_sPrefix != value)
                {
                    m_sPrefix = value;
                    this.MarkDirty();
                }
            }
        }



        public bool RemoveFiles
        {
            get
            {
                return m_bRemoveFiles;
            }
            set
            {
                if (m_bRemoveFiles != value)
                {
                    m_bRemoveFiles = value;
                    this.MarkDirty();
                }
            }
        }

        public bool IncludeHidden
        {
            get
            {
                return m_bHiddenFiles;
            }
            set
            {
                if (m_bHiddenFiles != value)
                {
                    m_bHiddenFiles = value;
                    this.MarkDirty();
                }
            }
        }

        public bool IncludeSystem
        {
            get
            {
                return m_bSystemFiles;
            }
            set
            {
                if (m_bSystemFiles != value)
                {
                    m_bSystemFiles = value;
                    this.MarkDirty();
                }
            }
        }


        public bool UseStopFiles
        {
            get
            {
                return m_bUseStopFiles;
            }
            set
            {
                if (m_bUseStopFiles != value)
                {
                    m_bUseStopFiles = value;
                    this.MarkDirty();
                }
            }
        }
        
        public bool MoveFiles
        {
            get
            {
                return m_bMoveFiles;
            }
            set
            {
                if (m_bMoveFiles != value)
                {
                    m_bMoveFiles = value;
                    this.MarkDirty();
                }
            }
        }

        public string MovePath
        {
            get
            {
                return m_sMovePath;
            }
            set
            {
                if (m_sMovePath != value)
                {
                    m_sMovePath = value;
                    this.MarkDirty();
                }
            }
        }

        public bool RecreateSubDirs
        {
            get
            {
                return m_bRecreateSubDirs;
            }
            set
            {
                if (m_bRecreateSubDirs != value)
                {
                    m_bRecreateSubDirs = value;
                    this.MarkDirty();
                }
            }
        }

    }
}
