/*
 * Carries one log line raised through a browser's LoggingEvent; handlers may replace the message.
 */
using System;

namespace SimpleShared.Utils.Network
{
	public class BrowserLoggingEventArgs : EventArgs
	{
		private string m_sMessage;

		public BrowserLoggingEventArgs (string sMessage)
		{
			m_sMessage = sMessage;
		}

		public string Message
		{
			get { return m_sMessage; }
			set { m_sMessage = value; }
		}
	}
}
