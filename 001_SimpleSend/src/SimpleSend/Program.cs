using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleShared.Utils;

namespace SimpleSend
{
	public static class Program
	{
		/// <summary>
		/// The main window, for the screens that call back into it.
		/// </summary>
		public static MainForm MainForm { get; private set; }

		/// <summary>
		/// Starts the program: the licence check (a copy that is not registered runs as freeware),
		/// the culture from the configuration and the debug log, then the main window.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			SimpleShared.License.ShowRegister(false);

			if (Languages.IsCultureAvailable(Config.Instance.CurrentCulture))
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.Instance.CurrentCulture);
			DebugLog.FileName = RegSettings.Instance.SendDebugLog;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += (sender, e) => ExceptionProcessor.Process(e.Exception);

			string sProjectFile = Array.Find(args, arg => !arg.Equals(Utils.Constants.RUN_ARGUMENT, StringComparison.OrdinalIgnoreCase));
			if (sProjectFile != null && Array.Exists(args, arg => arg.Equals(Utils.Constants.RUN_ARGUMENT, StringComparison.OrdinalIgnoreCase)))
			{
				RunProject(sProjectFile);
				return;
			}

			MainForm = new MainForm();
			if (sProjectFile != null)
				MainForm.OpenProject(sProjectFile);
			Application.Run(MainForm);
		}

		/// <summary>
		/// Runs a project without the window, as the scheduler starts it ("project.ssf" /run):
		/// errors go to the log instead of message boxes, and each file's result to the console.
		/// </summary>
		private static void RunProject(string sProjectFile)
		{
			ExceptionProcessor.ServiceRunning = true;
			bool bFound;
			CProject project = CProject.Open(sProjectFile, out bFound);
			if (!bFound)
			{
				Console.Error.WriteLine(Localizer.GetString("MainForm_ProjectNotFound") + " " + sProjectFile);
				Environment.ExitCode = 1;
				return;
			}
			project.Run((iPercent, state) => { }, Console.WriteLine);
		}
	}
}
