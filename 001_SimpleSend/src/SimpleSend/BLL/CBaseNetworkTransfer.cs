/*
 * Shared base for the network transfers named in its XmlInclude attributes, holding the host, the
 * credentials and a map from each key to a list of file set names. Size and TransferItems resolve
 * those names through FileSetExtracter, so their results depend on the extracter assigned there.
 * The Raise methods invoke their events directly, so a handler has to be attached through the
 * matching SetHandler method first. ChangeReferences keeps the stored names in step when a file
 * set is renamed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Simple.FileFunctions;

namespace SimpleSend.BLL
{
  [XmlInclude(typeof(CFtpTransfer))]
  [XmlInclude(typeof(CWebDAVTransfer))]
  public abstract class CBaseNetworkTransfer : CBusinessObject
  {
    protected string m_sUserName = String.Empty;
    protected string m_sPassword = String.Empty;
    protected string m_sHost = String.Empty;
    protected string sProtocol;
    /// <summary>
    /// Keys map to lists of file set names. A null list is allowed and is skipped by Size,
    /// TransferItems and ChangeReferences.
    /// </summary>
    protected CSerializedSortedDictionary<string, List<string>> m_dicItems =
      new CSerializedSortedDictionary<string, List<string>>();

    protected CFileSetExtracter m_fileSetExtracter = new CFileSetExtracter();
    public event EventHandler<UploadedFileEventArgs> FileUploaded;
    public event EventHandler<UploadedFileEventArgs> FileNotUploaded;
    public event EventHandler<UploadedFileEventArgs> FileDownloaded;
    public event EventHandler<UploadedFileEventArgs> RemoteFileRemoved;
    public event EventHandler<TransferErrorFileEventArgs> FileTransferError;

    private EncryptionUtility encryption = new EncryptionUtility();

    public CBaseNetworkTransfer(string sName, string sUserName,
      string sPassword, string sHost, 
      CSerializedSortedDictionary<string, List<string>> dicDirectoryPairs)
      : base(sName)
    {
      m_sUserName = sUserName;
      m_sPassword = sPassword;
      m_sHost = sHost;
      // The dictionary passed in is stored by reference, so later changes the caller makes to it
      // show here.
      m_dicItems = dicDirectoryPairs;
    }
    public CBaseNetworkTransfer() { }

    #region Properties
    /// <summary>
    /// Not serialized, so a loaded object holds the extracter created by the field initializer
    /// until another one is assigned.
    /// </summary>
    [XmlIgnore]
    public CFileSetExtracter FileSetExtracter
    {
      get { return m_fileSetExtracter; }
      set { m_fileSetExtracter = value; }
    }
    
    public CSerializedSortedDictionary<string, List<string>> Items
    {
      get { return m_dicItems; }
      set { m_dicItems = value; }
    }

    /// <summary>
    /// Gets or sets the password. WARNING: The Password field is not serialized. 
    /// Use EncryptedPassword for serialization; otherwise use it in clear text.
    /// </summary>
    /// <value>The password.</value>
    [XmlIgnore]
    public string Password
    {
      get { return m_sPassword; }
      set { m_sPassword = value; }
    }

    /// <summary>
    /// The form of the password stored in XML. A value that fails to decrypt leaves the password
    /// empty rather than failing the load.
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
        catch(Exception)
        {
          m_sPassword = String.Empty;
        }
      }
    }

    public string Host
    {
      get { return m_sHost; }
      set { m_sHost = value; }
    }
    public string UserName
    {
      get { return m_sUserName; }
      set { m_sUserName = value; }
    }

    #endregion

    #region ITransfer Members
    public long Size
    {
      // Sums the size of every file set named in every list. Example: lists [a, b] and [a] give
      // size(a) + size(b) + size(a), so a set named twice counts twice. A name the extracter does
      // not find throws an ApplicationException carrying the localized not-found message.
      get {
        long size = 0;
        foreach (List<string> fileSetNames in m_dicItems.Values)
        {
          if (fileSetNames != null)
          {
            for (int j = 0; j < fileSetNames.Count; j++)
            {
              string fileSetName = fileSetNames[j];
              CFileSet fileSet = FileSetExtracter.GetFileSet(fileSetName);
              if (fileSet != null)
                size += fileSet.Size;
              else
                throw new ApplicationException(String.Format(
                  Localizer.GetString("Common_FileSetIsNotFound"),
                  fileSetName));
            }
          }
        }
        return size;
      }
    }

    [XmlIgnore]
    public List<CTransferItem> TransferItems
    {
      get
      {
        // Yields one item per pair of key and file set name, in the dictionary's key order and
        // then each list's order. The lookup result is passed to CTransferItem as returned; only
        // Size turns a missing set into an exception.
        List<CTransferItem> transferItems = new List<CTransferItem>();
        foreach(string key in m_dicItems.Keys)
        {
          List<string> fileSets = m_dicItems[key];
          if(fileSets != null)
          {
            for(int i = 0; i < fileSets.Count; i++)
            {
              transferItems.Add(
                new CTransferItem(key, FileSetExtracter.GetFileSet(fileSets[i])));
            }
          }
        }
        return transferItems;
      }
    }

    [XmlIgnore]
    public string TransferLogName
    {
      // Name, host and the current local time joined by colons, computed anew on each read.
      get { return String.Format("{0}:{1}:{2}", sName, Host, DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")); }
    }
    public void RaiseFileUploaded(object sender, UploadedFileEventArgs e)
    {
      FileUploaded(sender, e);
    }
    public void RaiseFileNotUploaded(object sender, UploadedFileEventArgs e)
    {
      FileNotUploaded(sender, e);
    }
    public void RaiseFileDownloaded(object sender, UploadedFileEventArgs e)
    {
      FileDownloaded(sender, e);
    }
    public void RaiseRemoteFileRemoved(object sender, UploadedFileEventArgs e)
    {
      RemoteFileRemoved(sender, e);
    }
    public void RaiseTransferError(object sender, TransferErrorFileEventArgs e)
    {
      this.FileTransferError(sender, e);
    }
    public void SetHandlerFileUploaded(UploadedFileDelegate d)
    {
      this.FileUploaded += new EventHandler<UploadedFileEventArgs>(d);
    }

    public void SetHandlerFileNotUploaded(UploadedFileDelegate d)
    {
      this.FileNotUploaded += new EventHandler<UploadedFileEventArgs>(d);
    }

    public void SetHandlerFileDownloaded(UploadedFileDelegate d)
    {
      this.FileDownloaded += new EventHandler<UploadedFileEventArgs>(d);
    }

    public void SetHandlerRemoteFileRemoved(UploadedFileDelegate d)
    {
      this.RemoteFileRemoved += new EventHandler<UploadedFileEventArgs>(d);
    }

    public void SetHandlerTransferError(TransferErrorFileDelegate d)
    {
      this.FileTransferError += new EventHandler<TransferErrorFileEventArgs>(d);
    }
    #endregion

    public override void ChangeReferences(string oldName, string newName)
    {
      base.ChangeReferences(oldName, newName);
      // A renamed file set keeps its position in each list. Keys that map to null are skipped,
      // as in Size and TransferItems.
      foreach(string s in m_dicItems.Keys)
      {
        List<string> fileSets = m_dicItems[s];
        if(fileSets != null && fileSets.Contains(oldName))
        {
          // Example: [a, old, b] becomes [a, new, old, b] after the insert and [a, new, b] after
          // Remove, which deletes the first match, the old entry just after the new one. Only the
          // first occurrence of oldName in a list is renamed.
          int index = fileSets.IndexOf(oldName);
          fileSets.Insert(index, newName);
          fileSets.Remove(oldName);
        }
      }
    }
  }
}
