/*
 * Base for remote-file browsers. It keeps the host URI and credentials and builds WebRequests for
 * a path on that host with those credentials. It also passes log lines to LoggingEvent subscribers
 * and offers static helpers for the host prefix and readable file sizes.
 */
using System;
using System.Net;
using FtpLib;

namespace SimpleShared.Utils.Network
{
	public abstract class CBaseBrowser
	{
		protected Uri m_uriHost;
		protected string m_sUserName;
		protected string m_sPassword;

		public event EventHandler<BrowserLoggingEventArgs> LoggingEvent;

		public CBaseBrowser (string strHost, string strUserName, string strPassword)
		{
			m_uriHost = new Uri(strHost);
			m_sUserName = strUserName;
			m_sPassword = strPassword;
		}

		public Uri Uri
		{
			get { return m_uriHost; }
			set { m_uriHost = value; }
		}

		public virtual WebRequest GetRequest (string sAbsolutePath)
		{
			string sUri = string.Empty;

			string sHost = GetHostString(Uri);

			sUri = string.Format("{0}{1}", sHost, sAbsolutePath);

			WebRequest request = WebRequest.Create(sUri);

			request.Credentials = new NetworkCredential(m_sUserName, m_sPassword);

			return request;
		}

		public void RaiseLoggingEvent (object sender, BrowserLoggingEventArgs arg)
		{
			if (LoggingEvent != null) {
				LoggingEvent(sender, arg);
			}
		}

		public static string GetHostString (Uri uri)
		{
			return uri.AbsoluteUri.Remove(uri.AbsoluteUri.Length - uri.AbsolutePath.Length);
		}

		public static string GetFileSize (long numBytes)
		{
			const long _1MB = 1024 * 1024;
			const long _1GB = 1024 * 1024 * 1024;

			string filesize = "";

			if (numBytes > _1GB)
			{
				filesize = string.Format("{0:0.00} Gb", numBytes / (double)_1GB);
			}
			else if (numBytes > _1MB)
			{
				filesize = string.Format("{0:0.00} Mb", numBytes / (double)_1MB);
			}
			else
			{
				filesize = string.Format("{0:0} Kb", numBytes / 1024d);
			}

			// Rounding: 300 bytes is 0.29 Kb and prints "0 Kb", shown as "1 Kb"; exactly 1048576
			// bytes is not above 1 MB and prints "1024 Kb".
			if (filesize == "0 Kb")
			{
				filesize = "1 Kb";
			}

			return filesize;
		}
	}
}
