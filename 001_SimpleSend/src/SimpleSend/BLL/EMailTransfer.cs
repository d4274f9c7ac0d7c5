using System;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Data.Common;
using SimpleSend.Forms;
using SimpleSend.Utils;
using SimpleSend.Utils.Network;
using Simple.FileFunctions;
using SimpleShared.Utils;
using System.Data;

namespace SimpleSend.BLL
{
    /// <summary>
    /// This class process transfer via email
    /// </summary>
    public class CEMailTransfer : CBusinessObject, ITransfer
    {
        #region Constants
        private const string StateSent = "Sent";
        private const string StateFailed = "Failed";
        #endregion

        #region Events
        public event EventHandler<UploadedFileEventArgs> FileUploaded;
        public event EventHandler<UploadedFileEventArgs> FileNotUploaded;
        public event EventHandler<TransferErrorFileEventArgs> FileTransferError;
        #endregion

        #region Properties
        private CSerializedSortedDictionary<string, CLimitedEMail> m_dicItems = new CSerializedSortedDictionary<string,CLimitedEMail>();
        #endregion

        private CFileSetExtracter m_FileSetExtracter = new CFileSetExtracter();

        #region Constructors
        public CEMailTransfer(string sName, CSerializedSortedDictionary<string, CLimitedEMail> lstItems) : base(sName)
        {
            this.Items = lstItems;
        }

        public CEMailTransfer()
        {

        }
        #endregion 

        #region ITransfer Members

        private CEMailTransferOptions m_Options = new CEMailTransferOptions();
        public CEMailTransferOptions Options
        {
            get
            {
                return m_Options;
            }
            set
            {
                m_Options = value;
            }
        }

        /// <summary>
        /// Dictionary (path to file -> properties of file)
        /// </summary>
        public CSerializedSortedDictionary<string, CLimitedEMail> Items
        {
            get
            {
                return m_dicItems;
            }
            set
            {
                m_dicItems = value;
            }
        }

        /// <summary>
        /// Merge with new data
        /// </summary>
        /// <param name="cetToMerge">Transfer to merge</param>
        public void Merge(CEMailTransfer cetToMerge)
        {
            // merge the option fields
            this.Options.IndexFileName = cetToMerge.Options.IndexFileName;
            this.Options.EnableMatchAndMerge = cetToMerge.Options.EnableMatchAndMerge;
            this.Options.PrepareEMails = cetToMerge.Options.PrepareEMails;
            // merge the files
            foreach (string sItem in cetToMerge.Items.Keys)
            {
                try
                {
                    // The indexer throws for a key that is not yet present, and the catch then
                    // adds the incoming entry as it is. Existing entries keep their own objects
                    // and only have their fields overwritten.
                    CLimitedEMail email = this.Items[sItem];
                    CLimitedEMail newEmail = cetToMerge.Items[sItem];
                    email.To = newEmail.To;
                    email.Subject = newEmail.Subject;
                    email.Body = newEmail.Body;
                    email.LimitType = newEmail.LimitType;
                    email.SizeLimit = newEmail.SizeLimit;
                    email.NumberFilesLimit = newEmail.NumberFilesLimit;
                }
                catch
                {
                    Items.Add(sItem, cetToMerge.Items[sItem]);
                }
            }
        }

        /// <summary>
        /// Is the total amount of bytes to transfer, spread over the files
        /// </summary>
        public long Size
        {
            get
            {
                long nSize = 0;
                // Every key must resolve to a file set. A single missing one throws, so no size is
                // returned.
                foreach (string sName in m_dicItems.Keys)
                {
                    CFileSet set = this.FileSetExtracter.GetFileSet(sName);
                    if (set != null)
                        nSize += set.Size;
                    else
                        throw new ApplicationException(
                            string.Format(Localizer.GetString("Common_FileSetIsNotFound"), sName));
                }
                return nSize;
            }
        }

        /// <summary>
        /// Provides file set
        /// </summary>
        public CFileSetExtracter FileSetExtracter
        {
            get { return m_FileSetExtracter; }
            set { m_FileSetExtracter = value; }
        }

        /// <summary>
        /// List of transfer items
        /// </summary>
        [XmlIgnore]
        public List<CTransferItem> TransferItems
        {
            get {
                List<CTransferItem> lstItems = new List<CTransferItem>();
                foreach ( string sFileSetName in m_dicItems.Keys )
                {
                    CLimitedEMail email = m_dicItems[ sFileSetName ];
                    CTransferItem item = new CTransferItem( sFileSetName, FileSetExtracter.GetFileSet( sFileSetName ) );
                    item.Tag = email;
                    lstItems.Add( item );
                }
                return lstItems;
            }
        }

        /// <summary>
        /// Name of the log of transfer processing
        /// </summary>
        [XmlIgnore]
        public string TransferLogName
        {
            // The name includes the current time to the second, so two reads can differ.
            get { return string.Format("{0}:{1}", sName, DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")); }

        }

        /// <summary>
        /// Raises event
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Argument</param>
        public void RaiseFileUploaded(object sender, UploadedFileEventArgs e)
        {
            // The three Raise methods invoke their events directly, so they throw when no handler
            // has been attached through the SetHandler methods.
            this.FileUploaded(sender, e);
        }

        /// <summary>
        /// Raises event
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Argument</param>
        public void RaiseFileDownloaded(object sender, UploadedFileEventArgs e)
        {
        }

        /// <summary>
        /// Raises event
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Argument</param>
        public void RaiseRemoteFileRemoved(object sender, UploadedFileEventArgs e)
        { }

        /// <summary>
        /// Raises event 
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Argument</param>
        public void RaiseFileNotUploaded(object sender, UploadedFileEventArgs e)
        {
            FileNotUploaded(sender, e);
        }

        /// <summary>
        /// Raised event
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Argument</param>
        public void RaiseTransferError(object sender, TransferErrorFileEventArgs e)
        {
            this.FileTransferError(sender, e);
        }

        /// <summary>
        /// Sets handler of event 
        /// </summary>
        /// <param name="d">Handler</param>
        public void SetHandlerFileUploaded(UploadedFileDelegate d)
        {
            this.FileUploaded += new EventHandler<UploadedFileEventArgs>(d.Invoke);
        }

        /// <summary>
        /// Sets handler of event
        /// </summary>
        /// <param name="d">Handler</param>
        public void SetHandlerFileNotUploaded(UploadedFileDelegate d)
        {
            this.FileNotUploaded += new EventHandler<UploadedFileEventArgs>(d.Invoke);
        }

        /// <summary>
        /// Sets the handler which is invoked on the event
        /// </summary>
        /// <param name="d">Handler</param>
        public void SetHandlerFileDownloaded(UploadedFileDelegate d)
        {
        }

        /// <summary>
        /// Sets the handler which is invoked of the event
        /// </summary>
        /// <param name="d">Handler</param>
        public void SetHandlerRemoteFileRemoved(UploadedFileDelegate d)
        { }

        /// <summary>
        /// Sets the handler which is invoked on the event
        /// </summary>
        /// <param name="d">Handler</param>
        public void SetHandlerTransferError(TransferErrorFileDelegate d)
        {
            this.FileTransferError += new  EventHandler<TransferErrorFileEventArgs>(d.Invoke);
        }

        /// <summary>
        /// Performs the transfer
        /// </summary>
        /// <param name="worker">Delegate for controlling 
        ///     the transfer progress bar contents and its visibility</param>
        /// <param name="item">Transfer item containing
        ///     the pathes to files and the remote path</param>
        /// <param name="doEvents">Indicates 
        ///     whether it is necessary to exhaust the message queue (progress bar)</param>
        /// <param name="fileSets">The set of files witch are going to be transfered</param>
        public void ProcessTransfer( ReportProgressDelegate worker, CTransferItem item, bool doEvents, List<CFileSet> fileSets)
        {
            // A null Tag means there is nothing to send for this item, and it is skipped silently.
            System.Diagnostics.Trace.Assert(item.Tag == null || item.Tag is CLimitedEMail);

            if (item.Tag == null)
                return;

            CLimitedEMail email = (CLimitedEMail)item.Tag;
            // The template is checked before any grouping, so an empty To field fails the whole
            // item even in merge mode, where To might otherwise be filled from the index.
            email.CheckEMailBeforeSending();

            // Calculation the number of emails depending on the limits
            List<List<string>> mailFileLists = new List<List<string>>();
            if (m_Options.EnableMatchAndMerge)
            {
                // Adding one file to one email
                // in order to use the indexfile
                for (int i = 0; i < item.FileSet.FileNames.Count; i++)
                {
                    List<string> singleFile = new List<string>();
                    // In match-and-merge mode every file gets its own message, because index-file
                    // fields are looked up per file name. The size and count limits are not
                    // applied in this mode.
                    singleFile.Add(item.FileSet.FileNames[i]);
                    mailFileLists.Add(singleFile);
                }
            }
            else
            {
                long nSumSize = 0;
                // SizeLimit is in kilobytes, so the default 1024 gives a limit of 1,048,576 bytes.
                long nSizeLimit = 1024 * email.SizeLimit;
                List<string> files = new List<string>();
                int filesNumber = 0;
                for (int i = 0; i < item.FileSet.FileNames.Count; i++)
                {
                    FileInfo fInfo = new FileInfo(item.FileSet.FileNames[i]);
                    if (fInfo.Exists)
                    {
                        if (email.LimitType == CLimitedEMail.ELimitType.Size)
                        {
                            // In Size mode a single file larger than the limit aborts the whole
                            // item. Otherwise a group is closed before the file that would take
                            // its total past the limit.
                            if (fInfo.Length > nSizeLimit)
                            {
                                throw new ApplicationException(
                                    string.Format("{0}\r\n{1}", Localizer.GetString("EMailTransfer_FileToLarge"), fInfo.FullName));
                            }
                            if (nSumSize + fInfo.Length > nSizeLimit)
                            {
                                mailFileLists.Add(files);
                                files = new List<string>();
                                nSumSize = 0;
                            }
                        }
                        else if (email.LimitType == CLimitedEMail.ELimitType.FilesNumber)
                        {
                            // A group is closed before the file that would exceed the count is
                            // added. Example: a limit of 2 and five files give groups of 2, 2 and
                            // 1. A limit of 0 or less closes an empty group before the first file.
                            if (filesNumber >= email.NumberFilesLimit)
                            {
                                mailFileLists.Add(files);
                                files = new List<string>();
                                filesNumber = 0;
                            }
                        }
                        else
                        {
                            System.Diagnostics.Trace.Assert(false);
                        }

                        nSumSize += fInfo.Length;
                        filesNumber++;
                        files.Add(item.FileSet.FileNames[i]);
                    }
                    else // file does not exist
                    {
                        // Missing files are skipped, so they never reach any message. An error is
                        // reported for them only when doEvents is set.
                        if (doEvents)
                            this.RaiseTransferError(this, new TransferErrorFileEventArgs(item.FileSet.FileNames[i],
                                                                                         new ApplicationException(
                                                                                             Localizer.GetString("EMailTransfer_AttachmentFileNotFound"))));
                    }
                }
                // The last partial group is kept. If no file exists, mailFileLists stays empty and nothing
                // is sent.
                if (files.Count > 0)
                    mailFileLists.Add(files);
            }



            // Merge with SimpleIndexFile
            CSimpleIndexFile simpleIndexFile = null;
            List<string> lstFileNamesFromIndexFile = new List<string>();

            if (m_Options.EnableMatchAndMerge)
            {
                // File names from the index are lowercased once here, because the per-file match
                // below compares lowercased names.
                simpleIndexFile = new CSimpleIndexFile(StringHelper.ReplaceSimpleIndexFolders(m_Options.IndexFileName), string.Empty);
                foreach (string sFiles in simpleIndexFile.GetFilesFromIndexFile())
                {
                    lstFileNamesFromIndexFile.Add(sFiles.ToLower());
                }


            }
            // Send email
            for (int i = 0; i < mailFileLists.Count; i++)
            {
                // Each message starts from a copy of the template, so merged values never leak
                // into the next message. Only the CEMail fields are copied; the limit settings of
                // CLimitedEMail are not.
                CEMail newEmail = new CEMail(email);
                ApplicationException ae = null;
                if (m_Options.EnableMatchAndMerge)
                {
                    string sFileName = mailFileLists[i][0].ToLower();
                    bool bMergeEmailFields = false;
                    foreach (string sFileNameFromIndexFile in lstFileNamesFromIndexFile)
                    {
                        // A file counts as listed when its full path ends with an index entry, so
                        // an entry can be a bare file name or a partial path.
                        if (sFileName.EndsWith(sFileNameFromIndexFile))
                        {
                            bMergeEmailFields = true;
                            break;
                        }
                    }
                    // The original casing is restored before merging and before the error text is
                    // built.
                    sFileName = mailFileLists[i][0];

                    if (bMergeEmailFields)
                    {
                        newEmail.MergeEMailFields(simpleIndexFile, sFileName);
                    }
                    else
                    {
                        ae = new ApplicationException(
                            string.Format(Localizer.GetString("EMailTransfer_FileAbsentInIndexFile"),
                                sFileName));
                    }
                }
                try
                {
                    // When the file is absent from the index, nothing is sent. Its files are still
                    // reported below with the Failed state and the exception attached.
                    if (ae == null)
                    {
                        if (!m_Options.UseMAPI)
                        {
                            newEmail.SendEMailSMTP(m_Options.ServerName, m_Options.From, m_Options.From,
                                mailFileLists[i], m_Options.PortNumber, m_Options.UserName, m_Options.Password, m_Options.UseSSL, m_Options.UseHTML);
                        }
                        else // Uses Simple MAPI
                        {
                            newEmail.SendEMailMAPI(mailFileLists[i], Options.PrepareEMails);
                        }
                    }

                    for (int j = 0; j < mailFileLists[i].Count; j++)
                    {
                        FileInfo fInfo = new FileInfo(mailFileLists[i][j]);
                        // The length is cast to int, so this value is only exact for files under 2
                        // GB. FileInfo.Length throws when a file was deleted after grouping, and
                        // that is handled by the catch below.
                        int nFileSize = (int)fInfo.Length;
                        CUploadState us = new CUploadState(nFileSize, nFileSize, nFileSize, mailFileLists[i][j]);
                        us.Tag = ae == null ? StateSent : StateFailed;
                        worker(100, us);
                        if (doEvents)
                            this.RaiseFileUploaded(this, new UploadedFileEventArgs(mailFileLists[i][j], ae));
                    }
                }
                catch (Exception ex)
                {
                    // A send failure is reported once per group with every file of that group. A
                    // message box then blocks until it is closed, and the loop goes on with the
                    // next group.
                    if (doEvents)
                        this.RaiseTransferError(this,
                            new TransferErrorFileEventArgs(mailFileLists[i], ex));
                    MessageBoxProcessor.Show("Failed sending email. " + ex.Message, MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        #region IComponentObject Members

        public override IComponentForm GetForm()
        {
            return CComponentFormHelper.GetForm<EMailTransferForm>(this);
        }
        #endregion

        #region IOptionsObject Members

        public override IOptionsControl GetOptionsControl() {
            return CComponentFormHelper.GetOptionsControl<SimpleSend.TabPages.EMailTransferOptionsControl>(this);
        }

        public override COptionsObject GetOptionsObject()
        {
            return m_Options;
        }

        #endregion

        #region IBOComponent Members

        public override void ChangeReferences(string oldName, string newName)
        {
            base.ChangeReferences(oldName, newName);
            // update of cross links
            if (m_dicItems.ContainsKey(oldName))
            {
                CLimitedEMail email = m_dicItems[oldName];
                m_dicItems.Remove(oldName);
                m_dicItems.Add(newName, email);
            }
        }

        #endregion
    }

    /// <summary>
    /// This class contains methods and properties of an email
    /// </summary>
    [XmlInclude(typeof(CLimitedEMail))]
    public class CEMail
    {
        private SmtpClient smtpClient;
        #region Fields

        private string m_sTo = string.Empty;
        private string m_sCC = string.Empty;
        private string m_sSubject = string.Empty;
        private string m_sBody = string.Empty;
        private string m_sAttachment = string.Empty;

        #endregion
        
        #region Constructors
        
        /// <summary>
        /// Initializes all fields
        /// </summary>
        /// <param name="sTo">Address of recepient (SMTP)</param>
        /// <param name="sSubject">Subject of the email</param>
        /// <param name="sBody">Body of the email</param>
        /// <param name="sAttachment">Path to file to send</param>
        public CEMail(string sTo, string sSubject, string sBody, string sAttachment)
        {
            m_sTo = sTo;
            m_sSubject = sSubject;
            m_sBody = sBody;
            m_sAttachment = sAttachment;
        }

        public CEMail()
        {
        }

        public CEMail(CEMail email)
        {
            m_sTo = email.m_sTo;
            m_sBody = email.m_sBody;
            m_sSubject = email.m_sSubject;
            m_sCC = email.m_sCC;
            m_sAttachment = email.m_sAttachment;
        }

        /// <param name="email">Initialize an email with email data</param>
        public CEMail(CEMail email, SmtpClient smtpClient)
        {
            m_sTo = email.m_sTo;
            m_sBody = email.m_sBody;
            m_sSubject = email.m_sSubject;
            m_sCC = email.m_sCC;
            m_sAttachment = email.m_sAttachment;
            this.smtpClient = smtpClient;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Address (SMTP) of recepient
        /// </summary>
        public string To
        {
            get { return m_sTo; }
            set { m_sTo = value; }
        }

        [XmlIgnore]
        public string CC
        {
            get { return m_sCC; }
            set { m_sCC = value; }
        }

        /// <summary>
        /// Subject of email
        /// </summary>
        public string Subject
        {
            get { return m_sSubject; }
            set { m_sSubject = value; }
        }

        /// <summary>
        /// Body of the email
        /// </summary>
        public string Body
        {
            get { return m_sBody; }
            set { m_sBody = value; }
        }

        /// <summary>
        /// Path to the attachment file
        /// </summary>
        public string Attachment
        {
            get { return m_sAttachment; }
            set { m_sAttachment = value; }
        }

        #endregion
       

        #region Methods

        /// <summary>
        /// Check of content of email
        /// </summary>
        public void CheckEMailBeforeSending()
        {
            if (m_sTo == string.Empty)
                throw new ApplicationException(Localizer.GetString("EMailTransfer_ToIsEmpty"));
        }

        /// <summary>
        /// Checks for the presence of data in among the daste e-mails
        /// </summary>
        /// <returns>True if some data is present</returns>
        public bool HasFieldsToMerge()
        {
                           
            // This is true when any field contains text between two '%' signs, including a single
            // literal pair such as "50% to 60%".
            Regex fieldPattern = new Regex( "%.+%" );
            return fieldPattern.IsMatch( m_sTo ) || fieldPattern.IsMatch( m_sSubject ) || fieldPattern.IsMatch( m_sBody );

        }  

        /// <summary>
        /// Merges email fields with data obtained from the IndexFile file
        /// </summary>
        /// <param name="simpleIndexFile">Index file</param>
        /// <param name="sFileName">File name</param>
        public void MergeEMailFields(CSimpleIndexFile simpleIndexFile, string sFileName)
        {
            // Index fields are filled in first. %FULLTEXT% is not an index field number, so it
            // survives this step unchanged and is replaced afterwards.
            m_sTo = GetMergedBody(simpleIndexFile, sFileName, m_sTo);
            m_sSubject = GetMergedBody(simpleIndexFile, sFileName, m_sSubject);
            m_sBody = GetMergedBody(simpleIndexFile, sFileName, m_sBody);
            m_sAttachment = GetMergedBody(simpleIndexFile, sFileName, m_sAttachment);
            //Check fields for merging with the full text of the document
            //(make sure that you already performed the full-text recognition document)
            if (m_sBody.ToUpper().Contains("%FULLTEXT%"))
            {
                string sFullTextFileName = sFileName;
                // For a .tif document the text is read from the .txt file of the same name beside
                // it. Any other extension is read as the document itself. A missing text file
                // gives an empty replacement.
                if (Path.GetExtension(sFullTextFileName).ToLower().Equals(".tif"))
                {
                    sFullTextFileName = Path.ChangeExtension(sFullTextFileName, ".txt");
                }
                string sFullText = string.Empty;
                if (File.Exists(sFullTextFileName))
                {
                    sFullText = File.ReadAllText(sFullTextFileName, Encoding.Default);
                }
                // The tag is replaced in any case, as the test above finds it.
                m_sBody = Regex.Replace(m_sBody, "%FULLTEXT%", match => sFullText, RegexOptions.IgnoreCase);
            }
        }

        /// <summary>
        /// Merges email fields with data obtained from the database
        /// </summary>
        /// <param name="helper">Object that provides 
        /// a common interface to the database</param>
        /// <param name="reader">Reader access and query data</param>
        public void MergeEMailFields(ODBCHelper helper, DbDataReader reader)
        {
            m_sBody = GetMergedBody(helper, reader, m_sBody);
            m_sSubject = GetMergedBody(helper, reader, m_sSubject);
            m_sTo = GetMergedBody(helper, reader, m_sTo);
            m_sAttachment = GetMergedBody(helper, reader, m_sAttachment);
        }

        /// <summary>
        /// Merges email fields with data obtained from the database
        /// </summary>
        /// <param name="drCurrent">The current line in the DataRow</param>
        public void MergeEMailFields(DataRow drCurrent)
        {
            m_sBody = GetMergedBody(drCurrent, m_sBody);
            m_sSubject = GetMergedBody(drCurrent, m_sSubject);
            m_sTo = GetMergedBody(drCurrent, m_sTo);
            m_sAttachment = GetMergedBody(drCurrent, m_sAttachment);
        }

        public void MergeEMailFields(List<DataRow> GroupedRows)
        {
            m_sBody = GetMergedBody(GroupedRows, m_sBody);
            m_sSubject = GetMergedBody(GroupedRows, m_sSubject);
            m_sTo = GetMergedBody(GroupedRows, m_sTo);
            // Brace blocks are expanded per grouped row first. Placeholders outside braces are
            // then filled from the first row only. GroupedRows must not be empty.
            m_sAttachment = GetMergedBody(GroupedRows, m_sAttachment);

            //For other field in email
            DataRow drCurrent = GroupedRows[0];
            m_sBody = GetMergedBody(drCurrent, m_sBody);
            m_sSubject = GetMergedBody(drCurrent, m_sSubject);
            m_sTo = GetMergedBody(drCurrent, m_sTo);
            m_sAttachment = GetMergedBody(drCurrent, m_sAttachment);
        }

        /// <summary>
        /// Sends mail via the SMTP
        /// </summary>
        /// <param name="sHost">The SMTP server</param>
        /// <param name="sAddress">Address of the sender</param>
        /// <param name="sDisplayName">Display name of the sender</param>
        /// <param name="lstAttachments">The files attached to the letter</param>
        /// <param name="iPort">The port number for a protocol</param>
        /// <param name="sUserName">Login for protocol</param>
        /// <param name="sPassword">Password on the protocol</param>
        /// <param name="bUseSSL">Use SSL</param>
        /// <param name="bUseHTML">Send the body as HTML</param>
        public void SendEMailSMTP(string sHost, string sAddress, string sDisplayName, List<string> lstAttachments, int iPort, string sUserName, string sPassword, bool bUseSSL, bool bUseHTML = true)
        {
            CheckEMailBeforeSending();
            MailMessage msg = new MailMessage();

            if (smtpClient == null)
            {
                smtpClient = new SmtpClient();
            }

            smtpClient.Port = iPort;//port email
          
            smtpClient.Host = sHost;//host email

            // Explicit credentials are set only when both the user name and the password are
            // non-empty. Otherwise the Windows default credentials of the current process are
            // used.
            if (sUserName != string.Empty && sPassword != string.Empty)
            {
                NetworkCredential loginInfo = new NetworkCredential(sUserName, sPassword);
              
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = loginInfo;
            }
            else
            {
                smtpClient.UseDefaultCredentials = true;
            }
            smtpClient.EnableSsl = bUseSSL;
            msg.From = new MailAddress(sAddress, sDisplayName);
            msg.BodyEncoding = Encoding.UTF8;
            msg.IsBodyHtml = bUseHTML;

            // Recipients are separated by ';', and blank entries from doubled or trailing
            // separators are skipped.
            foreach (string address in m_sTo.Split(';'))
            {
                if (address.Trim().Length > 0)                 
                    msg.To.Add(address.Trim());
            }

            msg.Subject = m_sSubject;

            // The body is switched to HTML when any matching open and close tag pair is found,
            // even if bUseHTML is false. The UseHTML setting can therefore only turn HTML on.
            Regex htmlMatch = new Regex("<\\s*([^ >]+)[^>]*>.*?<\\s*/\\s*\\1\\s*>");
            if (htmlMatch.IsMatch(m_sBody))
            {
                msg.IsBodyHtml = true;
            }

            msg.Body = m_sBody;

            try
            {
                if (lstAttachments != null)
                {
                    for (int i = 0; i < lstAttachments.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(lstAttachments[i]))
                        {
                            Attachment attachment = new Attachment(lstAttachments[i]);
                            msg.Attachments.Add(attachment);
                        }
                    }
                }
                smtpClient.Send(msg);
            }
            finally
            {
                // Attachments hold open file handles, released whether or not Send succeeded.
                msg.Attachments.Dispose();
                msg.Dispose();
            }
        }

        /// <summary>
        /// Mail via Simple MAPI
        /// </summary>
        public void SendEMailMAPI(List<string> lstAttachments, bool bShowMapiDialog)
        {
            CheckEMailBeforeSending();
            try
            {
                MAPIMail.EmailFies(lstAttachments.ToArray(), m_sTo, m_sSubject, m_sBody, bShowMapiDialog);
            }
            catch (Exception ex)
            {
                string mapiErrorText = ex.Message;
                // A trailing bracketed number, such as "[2]", is cut off the message before it is
                // shown. Example: "Failed to send [2]" becomes "Failed to send".
                Match m = Regex.Match(mapiErrorText, @"^.*(\[\d+\])$");
                if (m.Success)
                {
                    mapiErrorText = mapiErrorText.Remove(m.Groups[1].Index).TrimEnd();
                }
                throw new ApplicationException(string.Format("{0} {1}.", Localizer.GetString("Transfer_EmailSendError"), mapiErrorText));
            }
        }

        /// <summary>
        /// Merges data from SimpleIndexFile file with template email field
        /// </summary>
        /// <param name="simpleIndexFile">Index file</param>
        /// <param name="sFileName">File name</param>
        /// <param name="sSourceBody">Template</param>
        /// <returns>Email field with filled in values</returns>
        public string GetMergedBody( CSimpleIndexFile simpleIndexFile, string sFileName, string sSourceBody )
        {
            Match match;
            string sResult = string.Empty;
            do
            {
                // The pattern is matched right to left, so group 1 takes everything before the
                // last-but-one '%' and group 2 the name between the last two. Example: "Hi %1%,
                // see %2%." first yields group 1 "Hi %1%, see " and group 2 "2".
                match = Regex.Match( sSourceBody, "^(.*)%(.*)%.*$", RegexOptions.Singleline | RegexOptions.RightToLeft );
                if ( match.Success )
                {
                    sResult += match.Groups[1].Value; 
                    // Only the text before and inside the pair (plus both '%') is removed, and the
                    // rest stays in sSourceBody. The next pass therefore matches again on the
                    // shortened remainder.
                    sSourceBody = sSourceBody.Remove( 0, match.Groups[1].Value.Length + match.Groups[2].Value.Length + 2 );
                    if ( match.Groups.Count > 2 )
                    {
                        int nFieldNumber;
                        string sFieldValue = null;
                        // Field numbers are 1-based in the template and 0-based for GetFieldValue,
                        // so %1% reads field index 0. A name that is not an integer, or a field
                        // that returns null, is written back as %name% unchanged.
                        if ( int.TryParse( match.Groups[2].Value, out nFieldNumber ) )
                        {
                            sFieldValue = simpleIndexFile.GetFieldValue( sFileName, nFieldNumber - 1 );
                        }
                        if (sFieldValue == null)
                            sFieldValue = string.Format("%{0}%", match.Groups[2].Value);
                        sResult += sFieldValue;
                    }
                }
            } while (match.Success);

            sResult += sSourceBody;
            return sResult;
        }


        /// <summary>
        /// Merges data from the database reader with template email field
        /// </summary>
        /// <param name="helper">Object that provides 
        /// a common interface to the database</param>
        /// <param name="reader">Reader access and query data</param>
        /// <param name="sSourceBody">Template</param>
        /// <returns>Email field with filled in values</returns>
        public string GetMergedBody( ODBCHelper helper, DbDataReader reader, string sSourceBody )
        {
            Match match;
            string sResult = string.Empty;
            do
            {
                match = Regex.Match( sSourceBody, "^(.*)%(.*)%.*$", RegexOptions.Singleline | RegexOptions.RightToLeft );
                if ( match.Success )
                {
                    sResult += match.Groups[1].Value;
                    sSourceBody = sSourceBody.Remove( 0, match.Groups[1].Value.Length + match.Groups[2].Value.Length + 2 );
                    if ( match.Groups.Count > 2 )
                    {
                        string sFieldValue;
                        try
                        {
                            // A missing column or an unreadable value leaves the placeholder in
                            // the text instead of failing the message.
                            sFieldValue = reader[match.Groups[2].Value].ToString();
                        }
                        catch
                        { 
                            sFieldValue = string.Format( "%{0}%", match.Groups[2].Value );
                        }
                        sResult += sFieldValue;
                    }
                }
            } while ( match.Success );

            sResult += sSourceBody;
            return sResult;
        }

        public string GetMergedBody(List<DataRow> GroupedRows, string sSourceBody)
        {
            // Every brace block is expanded once per grouped row.
            MatchCollection matches = Regex.Matches(sSourceBody, @"\{(.|\n|\r)*?\}");
            for (int i = 0; i < matches.Count; i++)
            {
                string itemTable = string.Empty;
                foreach (DataRow drCurrent in GroupedRows)
                {
                    // Each row's text is appended, so rows keep their order. Example: rows A, B
                    // and C produce "ABC".
                    itemTable = itemTable + GetMergedBody(drCurrent, matches[i].Value);
                    itemTable = itemTable.Replace("{", "");
                    itemTable = itemTable.Replace("}", "");
                }
                sSourceBody = sSourceBody.Replace(matches[i].Value, itemTable);
            }
            return sSourceBody;
        }

        /// <summary>
        ///  Merges data from the DataRow with template email field
        /// </summary>
        /// <param name="drCurrent">The current line in the DataRow</param>
        /// <param name="sSourceBody">Template</param>
        /// <returns>Email field with filled in values</returns>
        public string GetMergedBody(DataRow drCurrent, string sSourceBody)
        {
            Match match;
            string sResult = string.Empty;
            do
            {
                match = Regex.Match(sSourceBody, "^(.*)%(.*)%.*$", RegexOptions.Singleline | RegexOptions.RightToLeft);
                if (match.Success)
                {
                    sResult += match.Groups[1].Value;

                    sSourceBody = sSourceBody.Remove(0, match.Groups[1].Value.Length + match.Groups[2].Value.Length + 2);
                    if (match.Groups.Count > 2)
                    {
                        
                        //Date Time format, where A-column name and E-format
                        //Example %A|E%
                        string sColumnName, sFormat;
                        string sFieldValue;
                        // A "%column|format%" placeholder is parsed as a date and formatted. If
                        // parsing fails, the raw value is used; if the column is missing,
                        // "%column%" is written back without the format.
                        if (match.Groups[2].Value.Contains("|"))
                        {
                            string[] values = match.Groups[2].Value.Split('|');
                            sColumnName = values[0];
                            sFormat = values[1];
                            try
                            {
                                // Text after a second '|' is ignored, because only values[0] and
                                // values[1] are used.
                                sFieldValue = Convert.ToDateTime(drCurrent[sColumnName].ToString()).ToString(sFormat);
                            }
                            catch
                            {
                                try
                                {
                                    sFieldValue = drCurrent[sColumnName].ToString();
                                }
                                catch
                                {
                                    sFieldValue = string.Format("%{0}%", sColumnName);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                sFieldValue = drCurrent[match.Groups[2].Value].ToString();
                            }
                            catch
                            {
                                sFieldValue = string.Format("%{0}%", match.Groups[2].Value);
                            }
                        }
                        sResult += sFieldValue;
                    }
                }
            } while (match.Success);

            sResult += sSourceBody;
            return sResult;
        }

        #endregion
    }

    /// <summary>
    /// This class contains the properties of email
    /// limited in size and amount of attachment files
    /// </summary>    
    public class CLimitedEMail : CEMail
    {
        #region Variables
        
        /// <summary>
        /// Type of limitation
        /// </summary>
        public enum ELimitType
        {
            Size, 
            FilesNumber
        }

        private int m_iSizeLimit = SimpleSend.Utils.Constants.DEFAULT_EMAIL_SIZE_LIMIT;
        private int m_iNumberFilesLimit = SimpleSend.Utils.Constants.DEFAULT_EMAIL_FILES_LIMIT;
        private ELimitType m_LimitType = ELimitType.FilesNumber;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CLimitedEMail( string sTo, string sSubject, string sBody, ELimitType type, int iSizeLimit, int iNumberFilesLimit )
            : base( sTo, sSubject, sBody, string.Empty )
        {
            m_iSizeLimit = iSizeLimit;
            m_iNumberFilesLimit = iNumberFilesLimit;
            m_LimitType = type;    
        }

        public CLimitedEMail()
        {
            m_iNumberFilesLimit = SimpleSend.Utils.Constants.DEFAULT_EMAIL_FILES_LIMIT;
            m_iSizeLimit = SimpleSend.Utils.Constants.DEFAULT_EMAIL_SIZE_LIMIT;
            m_LimitType = ELimitType.FilesNumber;
        }
        
        #endregion

        #region Properties

        public int SizeLimit
        {
            get { return m_iSizeLimit; }
            set { m_iSizeLimit = value; }
        }

        public int NumberFilesLimit
        {
            get { return m_iNumberFilesLimit; }
            set { m_iNumberFilesLimit = value; }
        }

        public ELimitType LimitType
        {
            get { return m_LimitType; }
            set { m_LimitType = value; }
        }
        #endregion
    }

    /// <summary>
    /// This class contains the properties and parameters 
    /// of the transfer via email
    /// </summary>
    public class CEMailTransferOptions : COptionsObject
    {
        #region Variables

        private bool m_bSendMail;
        private bool m_bMatchAndMerge;

        private string m_sIndexFileName = string.Empty;
        private bool m_bUseMAPI = true;
        private string m_sServer = string.Empty;
        private int m_iPort = 25;
        private bool m_bUseSSL = false;
        private bool m_bUseHTML = true;
        private string m_sUser = string.Empty; 
        private string m_sPassword = string.Empty;
        private string m_sFrom = string.Empty;

        private EncryptionUtility encryption = new EncryptionUtility();
        #endregion

        #region Constructors
        public CEMailTransferOptions()
        {
            // Defaults come from the registry settings each time an instance is created.
            // Deserialized values then overwrite them.
            m_bUseMAPI = !RegSettings.Instance.UseSMTP;
            m_sServer = RegSettings.Instance.SMTPServer;
            m_iPort = RegSettings.Instance.SMTPPort;
            m_bUseSSL = RegSettings.Instance.UseSSL;
            m_sUser = RegSettings.Instance.SMTPUser;
            m_sPassword = RegSettings.Instance.SMTPPass;
            m_sFrom = RegSettings.Instance.SMTPFrom;
            m_bUseHTML = RegSettings.Instance.UseHTML;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Path to the index file
        /// </summary>
        public string IndexFileName
        {
            get { return m_sIndexFileName; }
            set
            {
                if (m_sIndexFileName != value)
                {
                    m_sIndexFileName = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Matching with the content of the index file
        /// </summary>
        public bool EnableMatchAndMerge
        {
            get { return m_bMatchAndMerge; }
            set
            {
                if (m_bMatchAndMerge != value)
                {
                    m_bMatchAndMerge = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Sending emails to the outbox of the mail program
        /// used for sending emails via Microsoft Outlook or other mail programs using the MAPI
        /// </summary>
        public bool PrepareEMails
        {
            get { return m_bSendMail; }
            set
            {
                if (m_bSendMail != value)
                {
                    m_bSendMail = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Uses a MAPI or SMTP
        /// </summary>
        public bool UseMAPI
        {
            get { return m_bUseMAPI; }
            set
            {
                if (m_bUseMAPI != value)
                {
                    m_bUseMAPI = value;
                    MarkDirty();
                }
            }
        }


        /// <summary>
        /// The name of SMTP-server
        /// </summary>
        public string ServerName
        {
            get { return m_sServer; }
            set
            {
                if (m_sServer != value)
                {
                    m_sServer = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Port SMTP-server
        /// </summary>
        public int PortNumber
        {
            get { return m_iPort; }
            set
            {
                if (m_iPort != value)
                {
                    m_iPort = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Using security protocol SSL or TLS
        /// </summary>
        public bool UseSSL
        {
            get { return m_bUseSSL; }
            set
            {
                if (m_bUseSSL != value)
                {
                    m_bUseSSL = value;
                    MarkDirty();
                }
            }
        }

        /// <summary>
        /// Using of HTMLmail
        /// </summary>
        public bool UseHTML
        {
            get { return m_bUseHTML; }
            set
            {
                if (m_bUseHTML != value)
                {
                    m_bUseHTML = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Authorization for SMTP-server
        /// </summary>
        public string UserName
        {
            get { return m_sUser; }
            set
            {
                if (m_sUser != value)
                {
                    m_sUser = value;
                    MarkDirty();
                }
            }
        }
        /// <summary>
        /// Password for SMTP-server
        /// </summary>
        [XmlIgnore()]
        public string Password
        {
            get { return m_sPassword; }
            set
            {
                if (m_sPassword != value)
                {
                    m_sPassword = value;
                    MarkDirty();
                }
            }
        }

        public string EncryptedPassword
        {
            get { 
                // Only this encrypted form is serialized, because Password carries XmlIgnore.
                return encryption.Encrypt(m_sPassword);
            }
            set { 
                try
                {
                   // A value that fails to decrypt clears the password instead of stopping
                   // deserialization.
                   m_sPassword =encryption.Decrypt(value);
                }
                catch
                {
                    m_sPassword = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sender of letter
        /// </summary>
        public string From
        {
            get { return m_sFrom; }
            set
            {
                if (m_sFrom != value)
                {
                    m_sFrom = value;
                    MarkDirty();
                }
            }
        }

        #endregion
    }
}
