/*
 * Contract for a transfer job that exposes its items, total size, name, log name and file-set
 * extracter. It runs one transfer item at a time and reports progress through a callback. Callers
 * register one handler each for uploaded, not-uploaded, downloaded, remote-removal and error
 * outcomes through the SetHandler methods, and the matching Raise methods fire those outcomes.
 */
using System.Collections.Generic;
using SimpleSend.Utils.Network;

namespace SimpleSend.BLL
{
	public interface ITransfer
	{
		string TransferLogName
		{
			get;
		}

		List<CTransferItem> TransferItems
		{
			get;
		}

		long Size
		{
			get;
		}

		string Name
		{
			get;
			set;
		}

		CFileSetExtracter FileSetExtracter
		{
			get;
			set;
		}

		/// <summary>
		/// The worker callback takes a percentage and a CUploadState.
		/// </summary>
		void ProcessTransfer(ReportProgressDelegate worker, CTransferItem item, bool doEvents, List<CFileSet> fileSets);
		
		void RaiseFileUploaded(object sender, UploadedFileEventArgs e);
		
		void RaiseFileNotUploaded(object sender, UploadedFileEventArgs e);

		void RaiseFileDownloaded(object sender, UploadedFileEventArgs e);
		
		void RaiseRemoteFileRemoved(object sender, UploadedFileEventArgs e);
		
		void RaiseTransferError(object sender, TransferErrorFileEventArgs e);
		
		void SetHandlerFileUploaded(UploadedFileDelegate d);
		
		void SetHandlerFileNotUploaded(UploadedFileDelegate d);
		
		void SetHandlerFileDownloaded(UploadedFileDelegate d);
		
		void SetHandlerRemoteFileRemoved(UploadedFileDelegate d);
		
		void SetHandlerTransferError(TransferErrorFileDelegate d);
	}
}
