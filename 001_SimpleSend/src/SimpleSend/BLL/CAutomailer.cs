/*
 * Reads the rows of one database table and mails them out, either one message per row or one
 * message per run of adjacent rows that share a value in a chosen column. CAutomailer holds the
 * connection settings and the template message. ProcessTransfer reads the table through
 * ODBCHelper, merges each row or run into a CEMail and hands it to SendAndReport, which sends
 * through MAPI or SMTP and reports through the ITransfer events. When a flag field is configured
 * and test mode is off, each row is then marked over the same open connection. CAutomailerOptions
 * carries the send settings, seeded from the registry and tracked for unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using SimpleSend.Forms;
using SimpleSend.Utils.Network;
using SimpleSend.TabPages;
using Simple.FileFunctions;
using System.Data;
using SimpleShared.Utils;
using ODBCHelper = SimpleSend.Utils.ODBCHelper;

namespace SimpleSend.BLL
{
  /// <summary>
  /// Implements ITransfer only in part: it has no file sets or transfer items, and of its events
  /// only the uploaded and transfer-error ones are ever raised.
  /// </summary>
  public class CAutomailer : CBusinessObject, ITransfer
  {
    private EConnectionType m_ConnectionType;
    private string m_sDNSName = String.Empty;
    private string m_sDNSFileName = String.Empty;
    private string m_sAccessFileName = String.Empty;
    private string m_sCustomConnectionString = String.Empty;
    /// <summary>
    /// The template message. ProcessTransfer builds a fresh CEMail from it for every row, and
    /// GetGroupAttachments reads its unmerged Attachment text.
    /// </summary>
    private CEMail m_Email = new CEMail();
    /// <summary>
    /// The same instance that GetOptionsObject hands out, and so the one GetOptionsControl passes
    /// to the options control.
    /// </summary>
    private CAutomailerOptions m_Options = new CAutomailerOptions();
    /// <summary>
    /// The table that ProcessTransfer reads and that flag updates write back to.
    /// </summary>
    private string m_sTableName = String.Empty;
    public CAutomailer(){}
    public CAutomailer(string sName, string sDNSName, string sDNSFileName, string AccessFileName, string sCustomConnectionString, EConnectionType connectionType, CEMail email):base(sName)
    {
      m_sDNSName = sDNSName;
      m_sDNSFileName = sDNSFileName;
      AccessDBFile = AccessFileName;
      m_sCustomConnectionString = sCustomConnectionString;
      m_ConnectionType = connectionType;
      m_Email = email;
    }
    #region Properties


    public string TableName
    {
      get{return m_sTableName;}
      set{m_sTableName = value;}
    }

    public CEMail Email
    {
      get{return m_Email;}
      set{m_Email = value;}
    }

    public string FileDSN
    {
      get{return m_sDNSFileName;}
      set{m_sDNSFileName = value;}
    }

    public string SystemDSN
    {
      get{return m_sDNSName;}
      set{m_sDNSName = value;}
    }

    public string AccessDBFile
    {
      get{return m_sAccessFileName;}
      set{m_sAccessFileName = value;}
    }

    public string Custom
    {
      get{return m_sCustomConnectionString;}
      set{m_sCustomConnectionString = value;}
    }

    public EConnectionType ConnectionType
    {
      get{return m_ConnectionType;}
      set{m_ConnectionType = value;}
    }

    /// <summary>
    /// Builds the string only from the source that ConnectionType selects; the other stored sources
    /// are ignored. An Access file ending in the ACCDB extension gets the 2007 provider prefix, and
    /// any other file gets the older one. An unknown type fails the assertion and, if execution
    /// goes on, yields an empty string.
    /// </summary>
    public string ConnectionString
    {
      get
      {
        string str = String.Empty;
        switch(m_ConnectionType)
        {
          case EConnectionType.System:
            str = SimpleSend.Utils.Constants.DNS + m_sDNSName;
            break;
          case EConnectionType.File:
            str = SimpleSend.Utils.Constants.FILE_DNS + m_sDNSFileName;
            break;
          case EConnectionType.Access:
            str = (m_sAccessFileName.EndsWith(SimpleSend.Utils.Constants.ACCDB_EXTENSION) ?
              SimpleSend.Utils.Constants.ACCESS_2007_PROVIDER
              : SimpleSend.Utils.Constants.ACCESS_PROVIDER) + m_sAccessFileName;
            break;
          case EConnectionType.Custom:
            str = m_sCustomConnectionString;
            break;
          default:
            Trace.Assert(false);
            break;
        }
        return str;
      }
    }

    public CAutomailerOptions Options
    {
      get{return m_Options;}
      set{m_Options = value;}
    }

    #endregion
    /// <summary>
    /// CComponentFormHelper builds the form borderless and not top-level, names it after this
    /// object and binds it to it.
    /// </summary>
    public override IComponentForm GetForm()
    {
      return CComponentFormHelper.GetForm<AutomailerForm>(this);
    }

    public override IOptionsControl GetOptionsControl()
    {
      return CComponentFormHelper.GetOptionsControl<AutomailerOptionsControl>(this);
    }

    public override COptionsObject GetOptionsObject()
    {
      return m_Options;
    }

    /// <summary>
    /// Only this object's own name can be renamed here; no other stored name is checked.
    /// </summary>
    public override void ChangeReferences(string oldName, string newName)
    {
      base.ChangeReferences(oldName, newName);
    }
    #region ITransfer Members
    /// <summary>
    /// Always zero, as there are no file sets to measure.
    /// </summary>
    public long Size
    {
      get { return 0; }
    }
    public CFileSetExtracter FileSetExtracter
    {
      get { return null; }
      set
      {
        // skip
      }
    }
    public event EventHandler<UploadedFileEventArgs> FileUploaded;

    public event EventHandler<UploadedFileEventArgs> FileNotUploaded;

    public event EventHandler<TransferErrorFileEventArgs> FileTransferError;

    /// <summary>
    /// Returns null rather than an empty list, so callers that enumerate it have to check for null
    /// first.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public List<CTransferItem> TransferItems
    {
      get { return null; }
    }

    [System.Xml.Serialization.XmlIgnore]
    public string TransferLogName
    {
      // The object's name, a colon, then the current local time as year.month.day
      // hours:minutes:seconds, computed anew on every read.
      get { return String.Format("{0}:{1}", sName, DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")); }
    }
    /// <summary>
    /// Invokes the event directly, so a handler must be attached through SetHandlerFileUploaded
    /// before any send with doEvents on.
    /// </summary>
    public void RaiseFileUploaded(object sender, UploadedFileEventArgs e)
    {
      FileUploaded(sender, e);
    }
    public void RaiseFileNotUploaded(object sender, UploadedFileEventArgs e)
    {
      // never invoke FileNotUploaded delegates
    }

    public void RaiseFileDownloaded(object sender, UploadedFileEventArgs e)
    {
      // never invoke FileDownloaded delegates
    }

    public void RaiseRemoteFileRemoved(object sender, UploadedFileEventArgs e)
    {
      // never invoke RemoteFileRemoved delegates
    }

    /// <summary>
    /// As with RaiseFileUploaded, SetHandlerTransferError must have attached a handler before this
    /// is called.
    /// </summary>
    public void RaiseTransferError(object sender, TransferErrorFileEventArgs e)
    {
      this.FileTransferError(sender, e);
    }

    public void SetHandlerFileUploaded(UploadedFileDelegate d)
    {
      this.FileUploaded += new EventHandler<UploadedFileEventArgs>(d);
    }

    /// <summary>
    /// Attaches to FileNotUploaded, which this class never raises, so the handler is kept but not
    /// called.
    /// </summary>
    public void SetHandlerFileNotUploaded(UploadedFileDelegate d)
    {
      this.FileNotUploaded += new EventHandler<UploadedFileEventArgs>(d);
    }

    public void SetHandlerFileDownloaded(UploadedFileDelegate d)
    {
      // never invoke FileDownloaded delegates
    }

    public void SetHandlerRemoteFileRemoved(UploadedFileDelegate d)
    {
      // never invoke RemoteFileRemoved delegates
    }

    public void SetHandlerTransferError(TransferErrorFileDelegate d)
    {
      this.FileTransferError += new EventHandler<TransferErrorFileEventArgs>(d);
    }

    #endregion
    /// <summary>
    /// The attachment paths of a group's message. A template attachment written as "%col%" or
    /// "%a%;%b%" is read as column names, from every row in the group, so two rows and two columns
    /// give four paths. Any other attachment is the one merged path.
    /// </summary>
    private List<string> GetGroupAttachments(List<DataRow> rows, string sMergedAttachment)
    {
      // The test is made on the template's Attachment. The merged text passed in is used only when
      // the template is not a column list.
      List<string> attachmentList = new List<string>();
      if (m_Email.Attachment.StartsWith("%") &&
         m_Email.Attachment.EndsWith("%"))
      {
        // Example: "%a%;%b%" splits into "%a%" and "%b%", which are read as columns a and b. For
        // rows r1 and r2 the list is r1.a, r1.b, r2.a, r2.b, in row order.
        string[] children = m_Email.Attachment.Split(';');
        foreach (DataRow d in rows)
        {
          foreach (string s in children)
          {
            // A name that is not a column of the row makes the DataRow indexer throw. The call
            // sits outside SendAndReport's catch, so the exception leaves ProcessTransfer after
            // its finally block runs. A database null becomes an empty string.
            attachmentList.Add(d[s.Replace(
              "%", String.Empty)].ToString());
          }
        }
      }
      else
        attachmentList.Add(sMergedAttachment);
      return attachmentList;
    }

    /// <summary>
    /// Sends one message through MAPI or SMTP as the options say. Each attachment raises its own
    /// uploaded event, empty ones skipped when bSkipEmpty is set; a message with no attachments
    /// reports its recipient instead. A failure is reported with the recipient, and with the
    /// message's attachment text when bReportAttachment is set.
    /// </summary>
    private void SendAndReport(CEMail email, List<string> attachments, bool doEvents,
      bool bSkipEmpty, bool bReportAttachment)
    {
      // The send comes first. If it throws, no uploaded event is raised for any attachment, and
      // the catch reports a single error for the message.
      try
      {
        if (m_Options.UseMAPI)
          email.SendEMailMAPI(attachments, Options.PrepareEMails);
        else
          email.SendEMailSMTP(m_Options.ServerName, m_Options.From,
            m_Options.From, attachments, m_Options.PortNumber,
            m_Options.UserName, m_Options.Password, m_Options.UseSSL, m_Options.UseHTML);
        // Events follow the order of the list. With bSkipEmpty set, a null or empty entry, such as
        // the gap in "a.pdf;;b.pdf", gets no event.
        if (attachments != null && attachments.Count > 0)
        {
          for (int j = 0; j < attachments.Count; j++)
          {
            if (bSkipEmpty && String.IsNullOrEmpty(attachments[j]))
              continue;
            FileInfo fileinfo = new FileInfo(attachments[j]);
            if(doEvents)
              RaiseFileUploaded(this, new UploadedFileEventArgs(
                attachments[j]));
          }
        }
        else
        {
          if(doEvents)
            RaiseFileUploaded(this, new UploadedFileEventArgs(email.To));
        }
      }
      catch (Exception ex)
      {
        // With doEvents off, a failure is dropped here and the caller goes on to the next row.
        if(doEvents)
          RaiseTransferError(this, new TransferErrorFileEventArgs(ex, email.To,
            bReportAttachment ? email.Attachment : null));
      }
    }

    /// <summary>
    /// Reads the whole table before anything is sent. In unique-value mode only adjacent rows with
    /// equal values are joined, so each run of equal values becomes one message merged from all its
    /// rows; the sorted read is what puts equal values next to each other. Otherwise every row is
    /// its own message.
    /// </summary>
    public void ProcessTransfer(ReportProgressDelegate worker, CTransferItem item, 
      bool doEvents, List<CFileSet> fileSets)
    {
      // The cast maps this class's connection type onto the helper's enum by numeric value, so the
      // two enums must keep matching underlying values.
      ODBCHelper odbc = new ODBCHelper(ConnectionString, (SimpleSend.Utils.EConnectionType)m_ConnectionType);
      // The column that identifies a row when its flag is written back. Every row must have it
      // while flag updates are on.
      string idFieldName = RegSettings.Instance.IDFieldName;
      DataTable dt;
      if (Options.SendOnUniqueValues)
        dt = odbc.GetDataTableSortedKeepOpen(m_sTableName, 
          Options.UniqueValueColumn, Options.UseFlagField); 
      else
        dt = odbc.GetDataTableKeepOpen(m_sTableName); 
      
      // Null until the first group starts, so an empty column value is a group of its own.
      string currentValue = null;
      List<DataRow> Rows = new List<DataRow>();
      // Passed into each per-row CEMail; the extra message sent for a trailing single row is built
      // without it.
      SmtpClient smtpClient = new SmtpClient();
      try
      {
        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];
          // Built from the template m_Email together with the SmtpClient shared across the loop.
          CEMail email = new CEMail(m_Email, smtpClient);
          if (Options.SendOnUniqueValues)
          {
            string uniqueValue = dr[Options.UniqueValueColumn].ToString();
            //process emails with the same value in unique value column
            if (currentValue == null && i+1 != dt.Rows.Count)
            {
              currentValue = uniqueValue;
              Rows.Add(dr);
            }
            else if (currentValue == uniqueValue && i+1 != dt.Rows.Count)
            {
              Rows.Add(dr);
            }
            else
            {
              // Reached when the value changes, or on the last row. On a change before the end,
              // the run collected so far is sent and the current row starts the next run. On the
              // last row, the row joins the run if its value matches or if it is the only row;
              // otherwise bSendAgain sends it alone after the run. Example: values A, A, B send
              // {r0, r1} and then {r2} at the last row; values A, B, B send {r0} at row 1 and then
              // {r1, r2}.
              bool bSendAgain = false;
              if(i+1 == dt.Rows.Count)
              {
                if(currentValue == uniqueValue)
                  Rows.Add(dr);
                else if(currentValue == null)
                  Rows.Add(dr);
                else
                  bSendAgain = true;
              }
              // The run is merged into the message built for the current row, and that row belongs
              // to the run only when it is the last row and joined above.
              currentValue = uniqueValue;
              email.MergeEMailFields(Rows);
              //send emails
              List<string> attachmentList = new List<string>();
              string attachmentString = email.Attachment;
              if (!String.IsNullOrEmpty(attachmentString))
                attachmentList = GetGroupAttachments(Rows, attachmentString);
              // Here empty paths still raise an uploaded event, and a failure report leaves out
              // the attachment text; the trailing single-row send below does include it.
              SendAndReport(email, attachmentList, doEvents, false, false);
              // After the last row this list is not sent again, so a last row already merged into
              // the run is not mailed twice.
              Rows = new List<DataRow>();
              Rows.Add(dr);
              if (bSendAgain)
              {
                // This message is built without the shared SmtpClient. Its attachments are read
                // as in the group branch, from the one row now in Rows.
                email = new CEMail(m_Email);
                email.MergeEMailFields(Rows);
                List<string> attachmentAgain = null;
                attachmentString = email.Attachment;
                if (!String.IsNullOrEmpty(attachmentString))
                  attachmentAgain = GetGroupAttachments(Rows, attachmentString);
                SendAndReport(email, attachmentAgain, doEvents, false, true);
              }
            }
          }
          else
          {
            //send emails
            email.MergeEMailFields(dr);
            // Here the merged text itself is split on ';', unlike group mode, which reads column
            // names from the template. "a.pdf" gives one path and "a.pdf;b.pdf" gives two; the
            // pieces are not trimmed.
            List<string> attachmentList = null;
            string attachmentString = email.Attachment;
            if (!String.IsNullOrEmpty(attachmentString))
            {
              if (attachmentString.Contains(";"))
                attachmentList = new List<string>(attachmentString.Split(';'));
              else
              {
                attachmentList = new List<string>();
                attachmentList.Add(attachmentString);
              }
            }
            // Empty pieces, such as one left by a trailing ';', get no event, and a failure report
            // includes the attachment text.
            SendAndReport(email, attachmentList, doEvents, true, true);
          }
          //update flag field
          if(m_Options.UseFlagField && !Options.TestMode)
          {
            // Runs for every row read, in group mode also for rows whose run is sent in a later
            // pass. SendAndReport catches send failures, so this also runs after a failed send.
            // The row is found by its idFieldName value over the same open connection.
            odbc.UpdateFlagField(m_sTableName, Options.FlagField,
              Options.ChangedValue, idFieldName, dr[idFieldName].ToString());
          }
        }
      }
      finally
      {
        // The connection was opened with a KeepOpen read, so that it could be reused for the
        // flag updates; it and the shared SmtpClient are released however the loop ends.
        smtpClient.Dispose();
        odbc.CloseConnection();
      }
    }
  }
  /// <summary>
  /// The send settings for CAutomailer. Each setter marks the object dirty only when the value
  /// actually changes; TestMode and EncryptedPassword never mark it.
  /// </summary>
  public class CAutomailerOptions : COptionsObject
  {
    #region declarations
    private bool bSendMail;
    /// <summary>
    /// This initial value, like those of m_iPort and m_bUseHTML, is replaced by the constructor,
    /// which reads each SMTP setting from the registry.
    /// </summary>
    private bool m_bUseMAPI = true;
    private bool m_bUseSSL;
    private bool m_bUseFlagField;
    private bool m_bSendOnUniqueValues;
    private string m_sServer = String.Empty;
    private int m_iPort = 25;
    private string m_sUser = String.Empty;
    private string m_sPassword = String.Empty;
    private string m_sFrom = String.Empty;
    private string m_sFlagField = String.Empty;
    private string m_sChangedValue = String.Empty;
    private string m_sUniqueValueColumn = String.Empty;
    private bool m_bUseHTML = true;
    private bool _TestMode;
    private EncryptionUtility encryption = new EncryptionUtility();
    #endregion
    #region constructors
    public CAutomailerOptions()
    {
      // MAPI is used unless the registry asks for SMTP.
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
    /// Passed only to SendEMailMAPI; SMTP sends ignore it.
    /// </summary>
    public bool PrepareEMails
    {
      get{return bSendMail;}
      set
      {
        if(bSendMail != value)
        {
          bSendMail = value;
          MarkDirty();
        }
      }
    }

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
    
    public bool UseFlagField
    {
      get{return m_bUseFlagField;}
      set
      {
        if(m_bUseFlagField != value)
        {
          m_bUseFlagField = value;
          MarkDirty();
        }
      }
    }
    
    public bool SendOnUniqueValues
    {
      get{return m_bSendOnUniqueValues;}
      set
      {
        if(m_bSendOnUniqueValues != value)
        {
          m_bSendOnUniqueValues = value;
          MarkDirty();
        }
      }
    }
    
    public string ServerName
    {
      get{return m_sServer;}
      set
      {
        if(m_sServer != value)
        {
          m_sServer  = value;
          MarkDirty();
        }
      }
    }
    
    public int PortNumber
    {
      get{return m_iPort;}
      set
      {
        if(m_iPort != value)
        {
          m_iPort  = value;
          MarkDirty();
        }
      }
    }
    
    public bool UseSSL
    {
      get{return m_bUseSSL;}
      set
      {
        if(m_bUseSSL != value)
        {
          m_bUseSSL  = value;
          MarkDirty();
        }
      }
    }
    
    public string UserName
    {
      get{return m_sUser;}
      set
      {
        if(m_sUser != value)
        {
          m_sUser  = value;
          MarkDirty();
        }
      }
    }
    
    public string ChangedValue
    {
      get{return m_sChangedValue;}
      set
      {
        if(m_sChangedValue != value)
        {
          m_sChangedValue = value;
          MarkDirty();
        }
      }
    }

    public string FlagField
    {
      get{return m_sFlagField;}
      set
      {
        if(m_sFlagField != value)
        {
          m_sFlagField = value;
          MarkDirty();
        }
      }
    }

    public string UniqueValueColumn
    {
      get{return m_sUniqueValueColumn;}
      set
      {
        if(m_sUniqueValueColumn != value)
        {
          m_sUniqueValueColumn = value;
          MarkDirty();
        }
      }
    }

    /// <summary>
    /// Gets or sets the password. WARNING: The Password field is not serialized. 
    /// Use EncryptedPassword for serialization; otherwise use it in clear text.
    /// </summary>
    /// <value>The password.</value>
    [System.Xml.Serialization.XmlIgnore]
    public string Password
    {
      get{return m_sPassword;}
      set
      {
        if(m_sPassword != value)
        {
          m_sPassword  = value;
          MarkDirty();
        }
      }
    }
    
    /// <summary>
    /// Encrypts on every read. On write, a value that fails to decrypt leaves the password empty
    /// instead of throwing, and the dirty flag is not set in either case.
    /// </summary>
    public string EncryptedPassword
    {
      get { return encryption.Encrypt(m_sPassword); }
      set 
      {
        try
        {
          m_sPassword = encryption.Decrypt(value);
        }
        catch (Exception)
        {
          m_sPassword = String.Empty;
        }
      }
    }
    
    public string From
    {
      get{return m_sFrom;}
      set
      {
        if(m_sFrom != value)
        {
          m_sFrom = value;
          MarkDirty();
        }
      }
    }

    /// <summary>
    /// Unlike the other settings, changing it does not mark the object dirty. While it is set,
    /// ProcessTransfer still sends but skips the flag updates.
    /// </summary>
    public bool TestMode
    {
      get{return _TestMode;}
      set{_TestMode = value;}
    }
    #endregion
  }
}
