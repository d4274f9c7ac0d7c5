/*
 * Progress snapshot passed to ReportProgressDelegate: total file size, bytes sent so far, bytes of
 * the latest step, file name, and a Tag the caller may set.
 */
namespace SimpleShared.Utils.Network
{
	public class CUploadState
	{
		private long m_lFileSize;
		private long m_iBytesRead;
		private long m_lSentBytes;
		private string m_sFileName;
		private object m_Tag;

		/// <summary>
		/// Argument order differs from field order: the running total comes before the step size.
		/// </summary>
		public CUploadState (long lFileSize, long lSentBytes, long iBytesRead, string sFileName)
		{
			m_lFileSize = lFileSize;
			m_iBytesRead = iBytesRead;
			m_lSentBytes = lSentBytes;
			m_sFileName = sFileName;
		}

		public long FileSize
		{
			get { return m_lFileSize; }
			set { m_lFileSize = value; }
		}

		public long BytesRead
		{
			get { return m_iBytesRead; }
			set { m_iBytesRead = value; }
		}

		public long SentBytes
		{
			get { return m_lSentBytes; }
			set { m_lSentBytes = value; }
		}

		public string FileName
		{
			get { return m_sFileName; }
			set { m_sFileName = value; }
		}

		public object Tag
		{
			get { return m_Tag; }
			set { m_Tag = value; }
		}
	}
}
