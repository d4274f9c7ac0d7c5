namespace SimpleSend.Utils.Network
{
	/// <summary>
	/// Summary description for CUploadState.
	/// </summary>
	public class CUploadState{
		long m_lFileSize;
		/// <summary>
		/// Holds the bytes added since the previous progress report, not a running total; SentBytes
		/// carries the total.
		/// </summary>
		long m_iBytesRead;
		long m_lSentBytes;
		string m_sFileName;
		object m_Tag;

		/// <summary>
		/// Argument order is file size, running total, then per-report increment, which differs
		/// from the field order above.
		/// </summary>
		public CUploadState(long lFileSize, long lSentBytes, long iBytesRead, string sFileName){
			this.m_lFileSize = lFileSize;
			this.m_iBytesRead = iBytesRead;
			this.m_lSentBytes = lSentBytes;
			this.m_sFileName = sFileName;
		}

		public long FileSize
		{
			get{return m_lFileSize;}
			set{m_lFileSize=value;}
		}//End of m_lFileSize

		public long BytesRead
		{
			get{return m_iBytesRead;}
			set{m_iBytesRead=value;}
		}//End of m_iBytesRead

		public long SentBytes
		{
			get{return m_lSentBytes;}
			set{m_lSentBytes=value;}
		}//End of m_lSentBytes

		public string FileName
		{
			get{return m_sFileName;}
			set{m_sFileName=value;}
		}//End of FileName

		public object Tag
		{
			get{ return m_Tag;}
			set{ m_Tag = value;}
		}//End of Tag

	}
}
