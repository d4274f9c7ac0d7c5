using System;
using System.Net;
using System.IO;
using System.Xml;

namespace SimpleShared.Utils.Network
{
	public class CWebDAVBrowser : CBaseBrowser
	{
		public CWebDAVBrowser (string strHost, string strUserName, string strPassword)
			: base(strHost, strUserName, strPassword)
		{
		}

		/// <summary>
		/// Determine whether or not a file exists in web folder
		/// </summary>
		/// <param name="strAbsolutePath">absolute path</param>
		/// <returns>true when the file is exists, otherwise return false</returns>
		public bool IsFileExists (string strAbsolutePath)
		{
			HttpWebRequest request = (HttpWebRequest) GetRequest(strAbsolutePath);

			request.Method = "PROPFIND";
			request.ContentType = "text/xml";
			request.ContentLength = 0;

			// A 404 means the file does not exist; any other failure reaches the caller.
			HttpWebResponse response;
			try {
				response = (HttpWebResponse) request.GetResponse();
			}
			catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound) {
				return false;
			}

			Stream stream = response.GetResponseStream();

			XmlDocument xmlDoc = new XmlDocument();

			try {
				xmlDoc.Load(stream);
				return true;
			}
			catch {
				return false;
			}
			finally {
				stream.Close();
			}
		}

		public void UploadFile (string sFileName, string sAbsolutePath, ReportProgressDelegate reportProgress)
		{
			// The file name is appended directly to sAbsolutePath, so the folder path must end
			// with '/'.
			HttpWebRequest request = (HttpWebRequest) GetRequest(string.Format("{0}{1}{2}{3}", "", sAbsolutePath, "", Path.GetFileName(sFileName)));

			request.Method = "PUT";
			// Unbuffered and chunked, so the file streams without being held in memory and
			// progress follows the bytes actually written.
			request.AllowWriteStreamBuffering = false;
			request.SendChunked = true;

			long lFileSize = new FileInfo(sFileName).Length;

			GetFileSize(lFileSize);

			int iBytesRead = 0;
			int nBuffer = 4096;

			int iReconnectCount = 0;
			long iReconnectNumber = 50;

			long lBytesSent = 0;

			byte[] buffer = new byte[nBuffer];

			using (Stream stream = request.GetRequestStream())
			{
				using (FileStream fs = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					iBytesRead = fs.Read(buffer, 0, nBuffer);

					while(iBytesRead > 0)
					{
						long lSentBefore = lBytesSent;
						try
						{
							stream.Write(buffer, 0, iBytesRead);
							lBytesSent += iBytesRead;

							if (reportProgress != null)
							{
								// Whole percent written so far, e.g. 8192 of 10000 bytes gives 81.
								reportProgress((int) ((decimal)lBytesSent/lFileSize*100), 
									new CUploadState(lFileSize, lBytesSent, iBytesRead, sFileName));
							}
						}
						// Only a failed write is retried; once the chunk is written, an error from
						// the progress report leaves the upload rather than sending it again.
						catch(Exception ex) when (lBytesSent == lSentBefore)
						{
							// A failed write rewinds the file by the chunk just read, so the next
							// Read resends it. Up to 50 retries are allowed across the whole
							// upload, not per chunk.
							if(iReconnectCount++ < iReconnectNumber)
							{
								fs.Position -= iBytesRead;
							}
							else
							{
								throw new Exception(string.Format("Error occurred during upload, too many retries. \n{0}", ex.Message), ex);
							}
						}

						iBytesRead = fs.Read(buffer, 0, nBuffer);
					}

					// An empty file writes no chunk, so 100% is reported once here.
					if(lBytesSent == 0 && iBytesRead == 0)
					{
						if (reportProgress != null)
						{
							reportProgress(100, 
								new CUploadState(lFileSize, lBytesSent, iBytesRead, sFileName));
						}
					}
				}
			}
			// The PUT is complete, checked and its connection free once its response is read.
			request.GetResponse().Close();
		}
	}
}
