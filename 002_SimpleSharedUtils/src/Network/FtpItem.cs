/*
 * Describes one remote entry as a file or folder with its URI, name, modified date, size and
 * containing path, plus a Processed flag for callers.
 */
using System;

namespace SimpleShared.Utils.Network
{
	public class CFtpItem
	{
		private Uri m_uriItem;
		private EFtpItemType m_Type;
		private string m_sName;
		private DateTime m_dtModified;
		private Int64 m_size;
		private string m_sAbsolutePath;
		private bool m_bProcessed;

		/// <summary>
		/// Used for folders and the ".." row: the date is the time of creation, the size is 0, and
		/// AbsolutePath stays null.
		/// </summary>
		public CFtpItem (Uri uriItem, string sName, EFtpItemType type)
		{
			m_uriItem = uriItem;
			m_Type = type;
			m_sName = sName;
			m_dtModified = DateTime.Now;
			m_size = 0;
		}

		/// <summary>
		/// Used for files parsed from a detailed listing, with date and size still as text.
		/// </summary>
		public CFtpItem (Uri uriItem, string sName, EFtpItemType type, string sModifiedDate, string size, string absolutePath)
		{
			m_uriItem = uriItem;
			m_Type = type;
			m_sName = sName;
			// DateTime.Parse reads the text in the current culture and throws FormatException if
			// it cannot; Convert.ToInt64 takes sizes past 2 GB.
			m_dtModified = DateTime.Parse(sModifiedDate);
			m_size = Convert.ToInt64(size);
			m_sAbsolutePath = absolutePath;
		}

		public EFtpItemType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public Uri UriItem
		{
			get { return m_uriItem; }
			set { m_uriItem = value; }
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		public DateTime Date
		{
			get { return m_dtModified; }
		}

		public Int64 Size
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
	}

	public enum EFtpItemType
	{
		File,
		Folder
	}
}
