using System;

namespace SimpleSend.Utils.Network
{
    /// <summary>
    /// Defines the object as a file or folder
    /// </summary>
	public class CFtpItem
	{
        #region Private Variables
        private Uri m_uriItem;
        private EFtpItemType m_Type;
        private string m_sName;
        private DateTime m_dtModified;
        private long m_size;
        private string m_sAbsolutePath;
        private bool m_bProcessed = false;
		#endregion
		
		#region Constructors 
        
		/// <summary>
		/// Init path
		/// </summary>
		/// <param name="uriItem">Opening path</param>
        public CFtpItem(Uri uriItem, string sName, EFtpItemType type)
        {
            this.m_uriItem = uriItem;
            this.m_Type = type;
            this.m_sName = sName;
            // This constructor carries no listing date or size, so Date is the creation time of
            // this object and Size is 0.
            this.m_dtModified = System.DateTime.Now;
            this.m_size = 0;
        }

        public CFtpItem(Uri uriItem, string sName, EFtpItemType type, string sModifiedDate, string size, string absolutePath)
        {
            this.m_uriItem = uriItem;
            this.m_Type = type;
            this.m_sName = sName;
            // Four characters or fewer gives 1/1/1900. DateTime.Parse follows the current culture
            // and throws FormatException on text it cannot read.
            if (sModifiedDate.Length > 4)
                this.m_dtModified = DateTime.Parse(sModifiedDate);
            else
                this.m_dtModified = DateTime.Parse("1/1/1900");
            // Convert.ToInt64 throws FormatException on an empty string; files past 2 GB fit.
            this.m_size = Convert.ToInt64(size);
            // Only this constructor sets AbsolutePath; items from the other one keep it null.
            this.m_sAbsolutePath = absolutePath;
        }
		#endregion
		
		#region Indexers
        /// <summary>
        /// File or Folder
        /// </summary>
        public EFtpItemType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Absolute Path + Name
        /// </summary>
        public Uri UriItem
        {
            get { return m_uriItem; }
            set { m_uriItem = value; }
        }

		/// <summary>
		/// Name of File / Folder
		/// </summary>
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }
		
        /// <summary>
        /// Modified Date of File / Folder
        /// </summary>
        public DateTime Date
        {
            get{return m_dtModified;}
        }

        /// <summary>
        /// Size of Folder / File
        /// </summary>
        public long Size
        {
            get { return m_size; }
        }

        public bool Processed
        {
            get { return m_bProcessed; }
            set { m_bProcessed = value; }
        }

        public string AbsolutePath
        {
            get { return m_sAbsolutePath; }
            set { m_sAbsolutePath = value; }
        }
		#endregion		
	}
}
