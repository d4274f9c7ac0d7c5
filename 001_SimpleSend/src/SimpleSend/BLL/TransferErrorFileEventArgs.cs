using System;
using System.Collections.Generic;

namespace SimpleSend.BLL
{
	/// <summary>
	/// An error of a transfer, with the files it concerns and, for a mail, its recipient.
	/// </summary>
	public class TransferErrorFileEventArgs : EventArgs
	{
		public TransferErrorFileEventArgs(Exception exception, string sRecipient) : this(exception, sRecipient, null)
		{
		}

		public TransferErrorFileEventArgs(Exception exception, string sRecipient, string sAttachment)
			: this(string.IsNullOrEmpty(sAttachment) ? new List<string>() : new List<string> { sAttachment }, exception)
		{
			Recipient = sRecipient;
		}

		public TransferErrorFileEventArgs(string sFileName, Exception exception) : this(new List<string> { sFileName }, exception)
		{
		}

		public TransferErrorFileEventArgs(List<string> lstFileNames, Exception exception)
		{
			FileNames = lstFileNames;
			Exception = exception;
		}

		public List<string> FileNames { get; private set; }

		public string Recipient { get; private set; }

		public Exception Exception { get; private set; }
	}
}
