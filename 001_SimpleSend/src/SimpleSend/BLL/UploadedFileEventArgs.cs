using System;

namespace SimpleSend.BLL
{
	/// <summary>
	/// A file that a transfer uploaded, skipped, downloaded or removed; Exception is set when
	/// the file failed.
	/// </summary>
	public class UploadedFileEventArgs : EventArgs
	{
		public UploadedFileEventArgs(string sFileName) : this(sFileName, null)
		{
		}

		public UploadedFileEventArgs(string sFileName, Exception exception)
		{
			FileName = sFileName;
			Exception = exception;
		}

		public string FileName { get; private set; }

		public Exception Exception { get; private set; }
	}
}
