/*
 * Reports exceptions either to the user or, when ServiceRunning is set, to the Windows Application
 * event log under the SimpleSendService source. An ApplicationException takes its own path: its
 * message is used as a Localizer key, and it is added to SimpleSendLog in both modes. When not
 * running as a service, other exceptions show a message box and go to Log.Instance. ServiceRunning
 * is one static flag for the whole process, so it has to be set before the first exception is
 * processed.
 */
using System;
using System.Diagnostics;

using Simple.FileFunctions;

namespace SimpleSend.BLL
{
	/// <summary>
	/// Processing exceptions
	/// </summary>
	public static class ExceptionProcessor
	{
		private static bool _bService = false;

		public static bool ServiceRunning
		{
			get
			{
				return _bService;
			}
			set
			{
				_bService = value;
			}
		}

		public static void Process (Exception exception)
		{
			if (exception is ApplicationException)
			{
				ProcessApplicationException ((ApplicationException) exception);
				return;
			}
			
			string exMess = exception.Message;
			// The inner message is appended only when it is non-empty and differs from the outer
			// one, so the same text is not shown twice.
			if (exception.InnerException != null && 
                exception.InnerException.Message.Length > 0 &&
                exception.InnerException.Message != exception.Message  )
			{
				exMess = exMess + Environment.NewLine + exception.InnerException.Message;			
			}

			if (!ServiceRunning)
			{
				MessageBoxProcessor.Show (string.Format("{0}{1}{2}", 
					Localizer.GetString("App_UnhandledException"), "\r\n", exMess));	
				
				Log.Instance.WriteException (exception);
			}
			else
			{
				string sSource = "SimpleSendService";
				string sLog = exception.Message;
				EventLog ev = new EventLog();
				// Creates the event source on first use. The log entry keeps the raw message and
				// appends any inner message without the checks used for the message box.
				if (!EventLog.SourceExists(sSource))
					EventLog.CreateEventSource(sSource, @"Application");
				if (exception.InnerException != null)
				{
					sLog = sLog + Environment.NewLine + exception.InnerException.Message;
				}
				EventLog.WriteEntry(sSource, sLog, EventLogEntryType.Error);
			}
		}

		private static void ProcessApplicationException (ApplicationException exception)
		{
			if (!ServiceRunning)
			{
				if (exception.InnerException != null)
				{
					// The message is treated as a Localizer key, and the inner exception's text
					// follows unlocalized after a blank line.
					MessageBoxProcessor.Show (Localizer.GetString(exception.Message) + "\r\n\r\n" + exception.InnerException.Message);
				}
				else
				{
					MessageBoxProcessor.Show (Localizer.GetString(exception.Message));
				}				
			}
			else
			{
				string sSource = "SimpleSendService";
				string sLog = exception.Message;
				EventLog ev = new EventLog();
				if (!EventLog.SourceExists(sSource))
					EventLog.CreateEventSource(sSource, @"Application");
				if (exception.InnerException != null)
				{
					sLog = sLog + Environment.NewLine + exception.InnerException.Message;
				}
				EventLog.WriteEntry(sSource, sLog, EventLogEntryType.Error);

			}
			if (exception.InnerException != null)
			{
				SimpleSendLog.AddAppError (Localizer.GetString(exception.Message) + "\r\n\r\n" + exception.InnerException.Message);
			}
			else
			{
				SimpleSendLog.AddAppError (Localizer.GetString(exception.Message));				
			}
		}
	}
}
