using System;
using System.Net;
using System.IO;
using System.Xml;

namespace SimpleShared.Utils.Network
{
	/// <summary>
	/// Extends CBaseBrowser with a WebDAV existence check and a chunked PUT upload.
	/// </summary>
	public class CWebDAVBrowser : CBaseBrowser
	{
		public CWebDAVBrowser(string strHost, string strUserName, string strPassword) : 
			base(strHost, strUserName, strPassword)
		{
		}

		/// <summary>
		/// Reports true only when the PROPFIND reply parses as XML, and false for a 404. Any other
		/// error status reaches the caller.
		/// </summary>
		public bool IsFileExists(string strAbsolutePath)
		{
			HttpWebRequest webRequest = (HttpWebRequest)GetRequest(strAbsolutePath);
			webRequest.Method = "PROPFIND";
			webRequest.ContentType = "text/xml";
			webRequest.ContentLength = 0;

			HttpWebResponse webResponse;
			try
			{
				webResponse = (HttpWebResponse)webRequest.GetResponse();
			}
			catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
			{
				return false;
			}

			Stream responseStream = webResponse.GetResponseStream();

			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops the parser from fetching any external DTD or entity named in
			// the server reply.
			xmlDoc.XmlResolver = null;
			try
			{
				xmlDoc.Load(responseStream);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				responseStream.Close();
			}
		}

		public void UploadFile(string sFileName,
			string sAbsolutePath,
			ReportProgressDelegate reportProgress)
		{
			
			HttpWebRequest request = (HttpWebRequest) GetRequest(string.Format("{0}{1}{2}{3}",
				"", sAbsolutePath, "", Path.GetFileName(sFileName)));
			request.Method = "PUT";
			// With buffering off and chunked sending on, the file streams out in pieces and is
			// never held whole in memory.
			request.AllowWriteStreamBuffering = false;
			request.SendChunked = true;

			long fileLength = new FileInfo(sFileName).Length;
			GetFileSize(fileLength);

			int fileChunk = 1024 * 4;
			int retryCount = 0;
			int maxRetries = 50;

			long offset = 0;

			byte[] _buffer = new byte[fileChunk];

			using (Stream sendStrm = request.GetRequestStream())
			{
				using (FileStream fileStream = File.Open(sFileName,
					FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					int bytesRead = fileStream.Read(_buffer, 0, fileChunk);
					while (bytesRead > 0)
					{
						long sentBefore = offset;
						try
						{
							sendStrm.Write(_buffer, 0, bytesRead);
							
							offset += bytesRead;
							if (reportProgress != null)
							{
								// Percent is offset over length, e.g. 8192 of 16384 bytes gives
								// 50.
								reportProgress.Invoke((int)(offset/(decimal)fileLength*100),
									new CUploadState(fileLength, offset, bytesRead, sFileName));
							}
							
						}
						// Only a failed write is retried; once the chunk is written, an error from
						// the progress report leaves the upload rather than sending it again.
						catch (Exception ex) when (offset == sentBefore)
						{
							if (retryCount++ < maxRetries)
							{
								// A failed write rewinds the file by the chunk just read, so the
								// same bytes are read and sent again. Up to 50 retries are shared
								// across the whole upload.
								fileStream.Position -= bytesRead;
							}
							else
							{
								throw new Exception(string.Format("Error occurred during upload, too many retries. \n{0}", ex.Message), ex);
							}
						}
						bytesRead = fileStream.Read(_buffer, 0, fileChunk);

					}
					// An empty file never enters the loop, so 100% is reported once here.
					if (offset == 0 && bytesRead == 0)
						if (reportProgress != null)
						{
							reportProgress.Invoke(100, new CUploadState(fileLength, offset,
								                                            bytesRead, sFileName));
						}
				}
			}
			// The PUT is complete, checked and its connection free once its response is read.
			request.GetResponse().Close();
		}
	}
}
