/*
 * Talks WebDAV over HTTP through requests built by the base browser: IsFileExists sends an empty
 * PROPFIND and treats any response body that parses as XML as proof the path exists, while
 * UploadFile streams a local file with a chunked PUT. The upload reads the file in 4096-byte
 * pieces, reports progress after each written piece and retries failed writes by rewinding the
 * file, then reads the response so the PUT completes.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;


namespace SimpleSend.Utils.Network
{
	/// <summary>
	/// Summary description for CWebDAVBrowser.
	/// </summary>
    public class CWebDAVBrowser : CBaseBrowser
    {
        #region Constructors
        public CWebDAVBrowser(string strHost, string strUserName, string strPassword)
            : base(strHost, strUserName, strPassword)
        {

        }

        #endregion	

        #region Public Methods
        public bool IsFileExists(string strAbsolutePath)
        {
            HttpWebRequest request = (HttpWebRequest)GetRequest(strAbsolutePath);
            request.Method = "PROPFIND";
            request.ContentType = "text/xml";
            // The PROPFIND carries no body, so the length is stated as zero.
            request.ContentLength = 0;

            // A 404 means the path does not exist; any other failure reaches the caller.
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return false;
            }
            Stream sm = response.GetResponseStream();
            XmlDocument document = new XmlDocument();
            try
            {
                // A response that is not well-formed XML counts as missing rather than throwing.
                document.Load(sm);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                sm.Close();
            }
        }

        public void UploadFile(String sFileName, String sAbsolutePath, ReportProgressDelegate reportProgress)
        {

            // The empty format slots reduce this to the path followed directly by the file name,
            // so "/docs/" with "c:/x/a.txt" gives "/docs/a.txt"; a path without a trailing slash
            // joins the name onto its last segment.
            HttpWebRequest request = (HttpWebRequest)GetRequest(String.Format("{0}{1}{2}{3}", "", sAbsolutePath, "", Path.GetFileName(sFileName)));
            request.Method = "PUT";
            // With buffering off, chunked transfer lets the body go out as it is written, without
            // a known length up front.
            request.AllowWriteStreamBuffering = false;
            request.SendChunked = true;

            long lFileSize = new FileInfo(sFileName).Length;
            GetFileSize(lFileSize);

            int bufferSize = 4096;
            int retries = 0;
            // The retry count is shared by the whole file, not reset per chunk, so 50 failed
            // writes in total end the upload.
            int maxRetry = 50;

            long totalbytesRead = 0;
            byte[] buffer = new byte[bufferSize];
            using (Stream requestStream = request.GetRequestStream())
            {
                using (FileStream fileStream = File.Open(sFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    int bytesRead = fileStream.Read(buffer, 0, bufferSize);
                    while (bytesRead > 0)
                    {
                        long lSentBefore = totalbytesRead;
                        try
                        {
                            requestStream.Write(buffer, 0, bytesRead);
                            totalbytesRead += bytesRead;

                            if (reportProgress != null)
                            {
                                // Dividing as decimal keeps the fraction: 8192 of 10000 bytes
                                // gives 81.92, truncated to 81.
                                reportProgress((int)((totalbytesRead / (decimal)lFileSize * 100)), new CUploadState(lFileSize, totalbytesRead, bytesRead, sFileName));
                            }
                        }
                        // Only a failed write is retried; once the chunk is written, an error from
                        // the progress report leaves the upload rather than sending it again.
                        catch (Exception ex) when (totalbytesRead == lSentBefore)
                        {
                            if (retries++ < maxRetry)
                            {
                                // Stepping back by the chunk length makes the next read return the
                                // same bytes, so the failed chunk is written again.
                                fileStream.Position -= bytesRead;
                            }
                            else
                            {
                                throw new Exception(string.Format("Error occurred during upload, too many retries. \n{0}", ex.Message), ex);
                            }
                        }
                        bytesRead = fileStream.Read(buffer, 0, bufferSize);
                    }

                    // Update Progressbar with 100% done.
                    if (totalbytesRead == 0 && bytesRead == 0)
                    {
                        if (reportProgress != null)
                        {
                            reportProgress(100, new CUploadState(lFileSize, totalbytesRead, bytesRead, sFileName));
                        }
                    }
                }
            }
            // The PUT is complete, and its connection free for the next file, once its response is read.
            request.GetResponse().Close();
        }
        #endregion
    }
}
