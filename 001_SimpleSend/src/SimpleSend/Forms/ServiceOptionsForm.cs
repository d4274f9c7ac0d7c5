/*
 * Lets the user install, start, stop and uninstall the SimpleSendService Windows service, keep the
 * list of project files it runs, and edit each project's schedule. The constructor fills the combo
 * boxes, then loads a semicolon-separated project list from RegSettings into the list box.
 * m_Project is the shared state: LoadOptions copies it into the controls, and the save paths copy
 * the controls back and write its file before another project is opened. SetStatus reads the
 * service state to decide which buttons and groups are enabled. Two helpers can also register the
 * current project as a scheduled task, through the AT command or a task scheduler library.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleShared.Utils;
using System.IO;
using System.ServiceProcess;
using System.Diagnostics;

namespace SimpleSend.Forms {
	/// <summary>
	/// Options for the send service and the projects it runs.
	/// </summary>
	public class ServiceOptionsForm : System.Windows.Forms.Form, ILocalizableForm {
		private System.Windows.Forms.DateTimePicker dtpTransferTime;
		private System.Windows.Forms.ComboBox cboFreq;
		private System.Windows.Forms.Button btnSaveChanges;
		private System.Windows.Forms.Label lblTransferTime;
		private System.Windows.Forms.Label lblFrequency;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox grpStatus;
		private System.Windows.Forms.Button btnPlay;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.DateTimePicker dtpStartDate;

		/// <summary>
		/// Project whose schedule the controls show and edit. It may be null; while it is null or
		/// has an empty FileName, LoadOptions leaves the controls alone and SetStatus disables the
		/// schedule group.
		/// </summary>
		private SimpleSend.BLL.CProject m_Project;
		/// <summary>
		/// Set only after UnInstallService succeeds, so that btnSaveChanges_Click saves the list
		/// but no longer starts or stops the service marked for removal.
		/// </summary>
		private bool DeleteService;
		private System.Windows.Forms.Label lblDailyFrequency;
		private System.Windows.Forms.ComboBox cboHoursMins;
		private System.Windows.Forms.TextBox tbHoursMins;
		private System.Windows.Forms.CheckBox cbMoreThanDaily;
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.Button btnUninstall;
        private ToolTip toolTips;
        private ListBox lbServProjects;
        private Button btnAddProj;
        private Button btnRemoveProj;
        private Label lblProjList;
        /// <summary>
        /// Suffix removed from existing task names so that they compare with the bare names passed
        /// to StringHelper.GetNumerableName.
        /// </summary>
        private const String JobExtension = ".job";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ServiceOptionsForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Localize has to run before the SelectedIndex lines, because it adds the combo items;
			// setting index 0 on an empty ComboBox throws ArgumentOutOfRangeException.
			Localize();

			cboFreq.SelectedIndex=0;
			cboHoursMins.SelectedIndex=0;
			// m_Project is still null here, so LoadOptions changes nothing and SetStatus disables
			// the schedule group until a project is set or selected.
			LoadOptions();
			SetStatus();
			// Called directly to match the enabled state of the per-day interval controls to the
			// checkbox, because setting Checked from code fires the handler only when the value
			// changes.
			cbMoreThanDaily_CheckedChanged(null,null);

            // The setting holds paths joined by ';' (see btnSaveChanges_Click). Empty pieces are
            // skipped, so an empty setting or a trailing ';' adds no blank entry. Adding items
            // does not select any of them, so no project is opened here.
            string[] projectList = RegSettings.Instance.SendServiceProject.Split(';');
            foreach (string proj in projectList)
            {
                if (proj.Length > 0)
                {
                    lbServProjects.Items.Add(proj);
                }
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Setting a project does not touch the list box. It only refreshes the controls and the
		/// enabled state from the new value.
		/// </summary>
		public CProject Project {
			get {
				return m_Project;
			}
			set {
				m_Project = value;
				// Shows the project's schedule and enables it for a saved project.
				LoadOptions();
				SetStatus();
			}
		}

		/// <summary>
		/// Registers the current project with the AT command under the system account. The argument
		/// string is "HH:mm /interactive &lt;frequency&gt; \"exe\" \"project\" &lt;run
		/// argument&gt;". For example, a 09:05 start with index 2 gives "09:05 /interactive
		/// /EVERY:M,T,W,Th,F " followed by the quoted paths. Any failure, including failing to
		/// start AT, is rethrown as an ApplicationException whose message is a resource key.
		/// </summary>
		private void ScheduleSystemAccount() {
			try {
				string program = String.Format("\"{0}\" \"{1}\" {2}", Application.ExecutablePath, m_Project.FileName, SimpleSend.Utils.Constants.RUN_ARGUMENT);

				// Combines the date part of the date picker with the time of day of the time
				// picker. For example, a start date of the 5th and a transfer time of 14:30 give
				// the 5th at 14:30. new DateTime(Ticks) makes the result's Kind Unspecified.
				DateTime start = dtpStartDate.Value.Date;
				start = new DateTime(start.Ticks);
				start = start.Add(dtpTransferTime.Value.TimeOfDay);

				string freqCommand = string.Empty;
				switch(cboFreq.SelectedIndex) {					
					case (0): // monthly
						freqCommand = " /NEXT:" + start.ToString("dd") + " ";
						break;
					case (1): // daily
						freqCommand = " /EVERY:M,T,W,Th,F,S,Su ";
						break;					
					case (2): // mon-fri
						freqCommand = " /EVERY:M,T,W,Th,F ";
						break;
					case (3): // weekly						
						// Indexed by DayOfWeek, which counts from Sunday = 0, so a Wednesday start
						// date maps to "W".
						string[] days = new string[] {"Su","M","T","W","Th","F","S"};						
						freqCommand = " /EVERY:" + days[(int)start.DayOfWeek] + " ";
						break;					
					case (4): // monthly on day x
						freqCommand = " /EVERY:" + start.ToString("dd") + " ";
						break;
				}

				// The time is written with "HH", the 24-hour format, so 2:30 PM becomes "14:30".
				String param = start.ToString("HH:mm") + " /interactive" + freqCommand + program;

				
				Process at = new Process();				
				ProcessStartInfo info = new ProcessStartInfo("AT",param);
				info.WindowStyle = ProcessWindowStyle.Hidden;				
				at.StartInfo = info;
				at.Start();
				// Blocks the UI thread until AT exits. Its exit code is not read, so only a
				// failure to launch AT reaches the catch block.
				at.WaitForExit();

			} catch(Exception ex) {
				throw new ApplicationException("AddScheduledTaskForm_UnableScheduleTask",ex);
			}
		}

		/// <summary>
		/// Creates a Task Scheduler task that runs this executable with the project file and the
		/// run argument, under the given account and password. The task name is made unique against
		/// the existing task names. Only the first error is rethrown, as an ApplicationException
		/// whose message is a resource key; before that, the code tries to delete the task under
		/// the chosen name and ignores any error from that cleanup.
		/// </summary>
		private void ScheduleUserAccount(string accountName, string password) {
			TaskScheduler.ScheduledTasks st = null;
			string targetScheduledTaskName = string.Empty;
			try {
				st = new TaskScheduler.ScheduledTasks();

				// Retrieve the names of all scheduled tasks
				string[] existingTaskNames = st.GetTaskNames();
				// Get rid of existing task extensions for comparison
				for( int loop = 0; loop < existingTaskNames.Length; loop++ ) {
					existingTaskNames[loop] = existingTaskNames[loop].Replace(JobExtension,"");
				}
				// Create unique name
				targetScheduledTaskName = StringHelper.GetNumerableName(existingTaskNames, SimpleSend.Utils.Constants.DEFAULT_SHEDULED_TASK_NAME);

				// Create a new Task				
				TaskScheduler.Task t = st.CreateTask(targetScheduledTaskName);				

				// Set the executable to run
				t.ApplicationName = Application.ExecutablePath;

				// Set the account
				t.SetAccountInformation(accountName,password);

				// Set the comment
				t.Comment = Localizer.GetString("AddSheduledTaskForm_SheduledTaskDefaultName");

				// Set the parameters
				t.Parameters = string.Format("\"{0}\" {1}", m_Project.FileName, SimpleSend.Utils.Constants.RUN_ARGUMENT);

				TaskScheduler.Trigger trigger = null;

				DateTime start = dtpStartDate.Value.Date;
				start = new DateTime(start.Ticks);
				start = start.Add(dtpTransferTime.Value.TimeOfDay);

				switch(cboFreq.SelectedIndex) {										
					case (0): // Runonce
						trigger = new TaskScheduler.RunOnceTrigger(start);
						break;
					case (1): // Daily
						// These triggers take only the hour and minute of the time picker. Only
						// the run-once trigger in case 0 uses the full combined start date and
						// time.
						trigger = new TaskScheduler.DailyTrigger((short)dtpTransferTime.Value.Hour,(short)dtpTransferTime.Value.Minute);
						break;
					case (2): // Mon-Fri
						TaskScheduler.DaysOfTheWeek workingWeek = TaskScheduler.DaysOfTheWeek.Monday | TaskScheduler.DaysOfTheWeek.Tuesday | TaskScheduler.DaysOfTheWeek.Wednesday | TaskScheduler.DaysOfTheWeek.Thursday | TaskScheduler.DaysOfTheWeek.Friday;
						trigger = new TaskScheduler.WeeklyTrigger((short)dtpTransferTime.Value.Hour,(short)dtpTransferTime.Value.Minute,workingWeek);
						break;
					case (3): // Weekly
						System.DayOfWeek day = dtpStartDate.Value.Date.DayOfWeek;
						// Relies on System.DayOfWeek names such as "Monday" parsing as
						// DaysOfTheWeek member names. A name that does not parse makes Enum.Parse
						// throw, which sends control to the catch block.
						TaskScheduler.DaysOfTheWeek weekly = (TaskScheduler.DaysOfTheWeek)Enum.Parse(typeof(TaskScheduler.DaysOfTheWeek),day.ToString());
						trigger = new TaskScheduler.WeeklyTrigger((short)dtpTransferTime.Value.Hour,(short)dtpTransferTime.Value.Minute,weekly);
						break;
					case (4): // Monthly
						// The day of the month of the start date is the only run day. For example,
						// a start on the 31st gives { 31 }.
						int[] days = new int[]{dtpStartDate.Value.Day};
						trigger = new TaskScheduler.MonthlyTrigger((short)dtpTransferTime.Value.Hour,(short)dtpTransferTime.Value.Minute,days);
						break;
				}

				// If the selected index is outside 0 to 4, trigger stays null and is still added
				// here.
				t.Triggers.Add(trigger);

				// The task is written only by Save. Close and Dispose then release the task object
				// and the scheduler object.
				t.Save();
				t.Close();
				st.Dispose();

			} catch(Exception ex) {
				try {
					st.DeleteTask(targetScheduledTaskName);
				} catch {
					// don't do anything - will throw an exception if not scheduled task does not exist.
				}
				
				throw new ApplicationException("AddScheduledTaskForm_UnableSchedulePossiblyInvalidNameOrPassword",ex);
			}
		}

		/// <summary>
		/// Reading Status throws InvalidOperationException when no service of that name exists, so
		/// the catch block serves as the "not installed" state: only Install stays enabled. States
		/// other than Stopped and Running leave the Play and Stop buttons as they were.
		/// </summary>
		private void SetStatus() {
            ServiceController ctl = new ServiceController("SimpleSendService");
			try {
				this.lblStatus.Text=ctl.Status.ToString();
				if (ctl.Status == ServiceControllerStatus.Stopped) {
					btnPlay.Enabled = true;
					btnStop.Enabled = false;					
				}
				if (ctl.Status == ServiceControllerStatus.Running) {
					btnPlay.Enabled = false;
					btnStop.Enabled  = true;
				}

				if (m_Project != null) {
					if (m_Project.FileName.Length > 0) {
						groupBox1.Enabled = true;
					} else {
						groupBox1.Enabled = false;
					}
				} else {
					groupBox1.Enabled = false;
				}
				btnUninstall.Enabled=true;
				btnInstall.Enabled=false;
                
			} catch {
				btnPlay.Enabled = false;
				btnStop.Enabled  = false;
				this.lblStatus.Text = "Not Installed";
				groupBox1.Enabled = false;
				btnUninstall.Enabled=false;
				btnInstall.Enabled=true;
			}

		}

        private void LoadOptions()
        {
            // The check needs a project that came from a file. Setting cbMoreThanDaily.Checked
            // raises CheckedChanged when the value changes, which updates the enabled state of the
            // interval controls.
            if (m_Project != null && m_Project.FileName.Length > 0)
            {
                dtpStartDate.Value = m_Project.StartTime;
                dtpTransferTime.Value = m_Project.StartTime;
                cbMoreThanDaily.Checked = m_Project.MoreThanDaily;
                tbHoursMins.Text = m_Project.Interval.ToString();
                cboHoursMins.Text = m_Project.HoursMins;
                cboFreq.Text = m_Project.Frequency;
            }
        }
        /// <summary>
        /// Loads the selected project options from the list of projects for the service
        /// </summary>
        private void LoadSelectedProjectOptions()
        {
            //Save current project's setting
            Boolean found;
            if (m_Project != null)
            {
                DateTime start = dtpStartDate.Value.Date;
                start = new DateTime(start.Ticks);
                start = start.Add(dtpTransferTime.Value.TimeOfDay);
                // Uses the same date-plus-time combination as the scheduling helpers.
                m_Project.StartTime = start;

                m_Project.MoreThanDaily = cbMoreThanDaily.CheckState == CheckState.Checked;
                m_Project.HoursMins = cboHoursMins.Text;
                // Empty or non-numeric text in tbHoursMins keeps the project's interval.
                long interval;
                if (long.TryParse(tbHoursMins.Text, out interval))
                    m_Project.Interval = interval;
                m_Project.Frequency = cboFreq.Text;
                m_Project.Save(m_Project.FileName);
            }
            //Load selected project
            if (lbServProjects.SelectedIndex != -1)
            {
                String fileName = lbServProjects.SelectedItem.ToString();
                // The found flag is not checked, so m_Project takes whatever CProject.Open returns
                // for this path.
                m_Project = CProject.Open(fileName, out found);
            }
            LoadOptions();
            SetStatus();
        }

		private void SetUserAccountState() {
		}

		/// <summary>
		/// Saves the current project the same way LoadSelectedProjectOptions does, then stores the
		/// list box paths joined by ';'. For example, "a.ssf" and "b.ssf" give "a.ssf;b.ssf", and
		/// an empty list gives "". The form closes in every case, whether or not any service step
		/// worked.
		/// </summary>
		private void btnSaveChanges_Click(object sender, System.EventArgs e) {
            //Save current project
            if (m_Project != null)
            {
                DateTime start = dtpStartDate.Value.Date;
                start = new DateTime(start.Ticks);
                start = start.Add(dtpTransferTime.Value.TimeOfDay);
                m_Project.StartTime = start;

                m_Project.MoreThanDaily = cbMoreThanDaily.CheckState == CheckState.Checked;
                m_Project.HoursMins = cboHoursMins.Text;
                long interval;
                if (long.TryParse(tbHoursMins.Text, out interval))
                    m_Project.Interval = interval;
                m_Project.Frequency = cboFreq.Text;
                m_Project.Save(m_Project.FileName);
            }

            String projectList="";
            foreach (String item in lbServProjects.Items)
            {
                if (projectList.Length == 0 )
                    projectList = item;
                else
                    projectList = projectList + ';' + item;
            }

            RegSettings.Instance.SendServiceProject = projectList;

            if (!DeleteService)
            {
                try
                {
                    ServiceController ctl = new ServiceController("SimpleSendService");
                    // A non-empty list starts a stopped service or restarts a running one. An
                    // empty list stops a running one. Each wait allows 10 seconds. WaitForStatus
                    // throws on timeout, and the empty catch below stops the remaining steps
                    // without telling the user.
                    if (projectList != String.Empty)
                    {
                        //Restart the service
                        if (ctl.Status == ServiceControllerStatus.Running)
                        {
                            TimeSpan timeout = System.TimeSpan.FromMilliseconds(10000);
                            ctl.Stop();
                            ctl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                            timeout = System.TimeSpan.FromMilliseconds(10000);
                            ctl.Start();
                            ctl.WaitForStatus(ServiceControllerStatus.Running, timeout);
                        }
                        else
                            if (ctl.Status == ServiceControllerStatus.Stopped)
                        {
                            TimeSpan timeout = System.TimeSpan.FromMilliseconds(10000);
                            ctl.Start();
                            ctl.WaitForStatus(ServiceControllerStatus.Running, timeout);
                        }
                    }
                    else //No projects so stop the service
                        if (ctl.Status == ServiceControllerStatus.Running)
                    {
                        TimeSpan timeout = System.TimeSpan.FromMilliseconds(10000);
                        ctl.Stop();
                        ctl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    }
                }
                catch (Exception)
                {
                }
            }

            this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void btnShedule_Click(object sender, System.EventArgs e) {
			// Installs the service from SimpleSendService.exe next to this executable, as
			// btnInstall_Click does, but shows no message and does not call SetStatus.
			string exePath = Application.StartupPath + "\\SimpleSendService.exe";
			const string strServiceSourcePath = "SimpleSend Service";
			const string strServiceName = "SimpleSendService";
			SimpleServiceInstaller si = new SimpleServiceInstaller();
			si.InstallService(exePath, strServiceName, strServiceSourcePath);
		}

		private void btnStop_Click(object sender, System.EventArgs e) {
			ServiceController ctl = new ServiceController("SimpleSendService");
			try {
				// Waits up to 30 seconds for the stop. Any error, such as the service not being
				// installed or already stopped, is ignored, and SetStatus then shows the real
				// state.
				TimeSpan timeout = System.TimeSpan.FromMilliseconds(30000);
				ctl.Stop();
				ctl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
			} catch {
			}
			SetStatus();
		}
		private void cboHoursMins_SelectedIndexChanged(object sender, System.EventArgs e) {
		
		}

		private void btnPlay_Click(object sender, System.EventArgs e) {
			ServiceController ctl = new ServiceController("SimpleSendService");
			try {
				TimeSpan timeout = System.TimeSpan.FromMilliseconds(30000);
				ctl.Start();
				ctl.WaitForStatus(ServiceControllerStatus.Running, timeout);
			} catch (Exception ex) {
                // When the start fails, the user can choose to reinstall. btnInstall_Click shows
                // its own message and calls SetStatus before the SetStatus below runs again.
                if (MessageBox.Show("Unable to start service:\n\n" + ex.Message + "\n\nDo you want to reinstall the service?", "Error starting service", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    btnInstall_Click(this.btnPlay, null);                    
				}
			}
			SetStatus();
		}

		private void rbThisAccount_CheckedChanged(object sender, System.EventArgs e) {
			SetUserAccountState();
		}

		private void cbMoreThanDaily_CheckedChanged(object sender, System.EventArgs e) {
			if (cbMoreThanDaily.Checked) {
				tbHoursMins.Enabled = true;
				cboHoursMins.Enabled = true;
			} else {
				tbHoursMins.Enabled = false;
				cboHoursMins.Enabled = false;
			}
		}

		private void btnInstall_Click(object sender, System.EventArgs e) {
			try
			{
				// The service executable is expected in Application.StartupPath. The display
				// source name and the service name are the values that SetStatus and the other
				// handlers look up by.
				string exePath = Application.StartupPath + "\\SimpleSendService.exe";
				const string strServiceSourcePath = "SimpleSend Service";
				const string strServiceName = "SimpleSendService";
				SimpleServiceInstaller si = new SimpleServiceInstaller();
				si.InstallService(exePath,strServiceName, strServiceSourcePath);
                MessageBox.Show(Localizer.GetString("Common_ApplicationName") + " Service successfully installed.");
			} catch (Exception ex)
			{
				MessageBox.Show("Could not install the "+Localizer.GetString("Common_ApplicationName")+" Service:\n\n"+ex.Message);
			}	
			SetStatus();
		}

		private void btnUninstall_Click(object sender, System.EventArgs e)
		{
			ServiceController ctl = new ServiceController("SimpleSendService");
			try
			{
				// The service is stopped first and any error is ignored, so uninstalling still
				// goes ahead when the service is already stopped or missing.
				TimeSpan timeout = System.TimeSpan.FromMilliseconds(30000);
				ctl.Stop();
				ctl.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
			} catch {}
			try
			{
				const string strServiceName = "SimpleSendService";
				SimpleServiceInstaller si = new SimpleServiceInstaller();
				// A true result means the service has been marked for removal. DeleteService then
				// stops btnSaveChanges_Click from starting or stopping it.
				if( si.UnInstallService(strServiceName) )
				{
                    MessageBox.Show(Localizer.GetString("Common_ApplicationName") + " Service has been marked for removal.  Please restart " + Localizer.GetString("Common_ApplicationName") + " for the changes to take effect.");
					DeleteService = true;
				} else {
                    MessageBox.Show("Could not uninstall the " + Localizer.GetString("Common_ApplicationName") + " Service.  Either access was denied or the service has already been marked for removal.  Try restarting " + Localizer.GetString("Common_ApplicationName") + ".");
				}
			} catch (Exception ex)
			{
                MessageBox.Show("Could not uninstall the " + Localizer.GetString("Common_ApplicationName") + " Service:\n\n" + ex.Message);
			}
			SetStatus();
		}

        private void lbServProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSelectedProjectOptions();
        }

        private void btnAddProj_Click(object sender, EventArgs e)
        {
            // Adds the chosen path to the list with no check for duplicates. Selecting the new
            // entry and then loading it saves the previous project first.
            OpenFileDialog dlgOpenFile = new OpenFileDialog();
            dlgOpenFile.Filter = String.Format("{0}(*.ssf)|*.ssf|{1}(*.*)|*.*", 
                Localizer.GetString("MainForm_SimpleSendFiles"), Localizer.GetString("MainForm_AllFiles"));
            dlgOpenFile.RestoreDirectory = true;


            if (dlgOpenFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            Int32 it = lbServProjects.Items.Add(dlgOpenFile.FileName);
            lbServProjects.SelectedIndex = it ;
            LoadSelectedProjectOptions();
        }

        private void btnRemoveProj_Click(object sender, EventArgs e)
        {
            // Clearing m_Project first keeps LoadSelectedProjectOptions from writing the controls
            // back into the project being removed. Items.Remove removes only the first entry equal
            // to the selected item.
            m_Project = null;
            lbServProjects.Items.Remove(lbServProjects.SelectedItem);
            LoadSelectedProjectOptions();
        }

        /// <summary>
        /// Localize this form.
        /// </summary>
        public void Localize() {
            // Runs once, from the constructor. Calling it again would add the frequency and
            // Hours/Mins items a second time.
            this.Text = Localizer.GetString("ServiceOptionsForm_Title");

			this.lblStartDate.Text = Localizer.GetString("AddSheduledTaskForm_StartDate");
			this.lblTransferTime.Text = Localizer.GetString("AddSheduledTaskForm_TransferTime");
			this.lblFrequency.Text = Localizer.GetString("AddSheduledTaskForm_Frequency");
            this.lblProjList.Text = Localizer.GetString("ServiceOptionsForm_ListLabel");

            // The order of these Add calls sets the SelectedIndex values that the scheduling
            // switches read.
            cboFreq.Items.Add(Localizer.GetString("AddSheduledTaskForm_Frequency_Daily"));
			cboFreq.Items.Add(Localizer.GetString("AddSheduledTaskForm_Frequency_MonFri"));
			cboFreq.Items.Add(Localizer.GetString("AddSheduledTaskForm_Frequency_Weekly"));
			cboFreq.Items.Add(Localizer.GetString("AddSheduledTaskForm_Frequency_Monthly"));
			cboHoursMins.Items.Add("Hours");
			cboHoursMins.Items.Add("Mins");
			
			this.btnSaveChanges.Text = Localizer.GetString("ServiceOptionsForm_SaveChanges");
			
			this.grpStatus.Text = Localizer.GetString("ServiceOptionsForm_ServiceControl");
			this.lblDailyFrequency.Text = Localizer.GetString("ServiceOptionsForm_DailyFrequency");

			// An icon file beside the executable replaces the icon set by InitializeComponent, and
			// logosend.ico is preferred over Logo.ico. If neither file exists, the resource icon
			// stays.
			if (File.Exists(Application.StartupPath + "\\logosend.ico")) {
				this.Icon = new Icon(Application.StartupPath + "\\logosend.ico");
			} else if (File.Exists(Application.StartupPath + "\\Logo.ico")) {
				this.Icon = new Icon(Application.StartupPath + "\\Logo.ico");
			}
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceOptionsForm));
			this.dtpTransferTime = new System.Windows.Forms.DateTimePicker();
			this.cboFreq = new System.Windows.Forms.ComboBox();
			this.btnSaveChanges = new System.Windows.Forms.Button();
			this.lblTransferTime = new System.Windows.Forms.Label();
			this.lblFrequency = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbMoreThanDaily = new System.Windows.Forms.CheckBox();
			this.tbHoursMins = new System.Windows.Forms.TextBox();
			this.cboHoursMins = new System.Windows.Forms.ComboBox();
			this.lblDailyFrequency = new System.Windows.Forms.Label();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.grpStatus = new System.Windows.Forms.GroupBox();
			this.btnInstall = new System.Windows.Forms.Button();
			this.btnUninstall = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnPlay = new System.Windows.Forms.Button();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.lbServProjects = new System.Windows.Forms.ListBox();
            this.btnAddProj = new System.Windows.Forms.Button();
            this.btnRemoveProj = new System.Windows.Forms.Button();
            this.lblProjList = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.grpStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpTransferTime
            // 
            this.dtpTransferTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTransferTime.Location = new System.Drawing.Point(6, 72);
            this.dtpTransferTime.Name = "dtpTransferTime";
            this.dtpTransferTime.ShowUpDown = true;
            this.dtpTransferTime.Size = new System.Drawing.Size(119, 20);
            this.dtpTransferTime.TabIndex = 3;
            // 
            // cboFreq
            // 
            this.cboFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFreq.FormattingEnabled = true;
            this.cboFreq.Location = new System.Drawing.Point(6, 113);
            this.cboFreq.Name = "cboFreq";
            this.cboFreq.Size = new System.Drawing.Size(272, 21);
            this.cboFreq.TabIndex = 5;
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.Location = new System.Drawing.Point(6, 373);
            this.btnSaveChanges.Name = "btnSaveChanges";
            this.btnSaveChanges.Size = new System.Drawing.Size(284, 23);
            this.btnSaveChanges.TabIndex = 11;
            this.btnSaveChanges.Text = "_Save Changes";
            this.btnSaveChanges.UseVisualStyleBackColor = true;
            this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
            // 
            // lblTransferTime
            // 
            this.lblTransferTime.AutoSize = true;
            this.lblTransferTime.Location = new System.Drawing.Point(3, 56);
            this.lblTransferTime.Name = "lblTransferTime";
            this.lblTransferTime.Size = new System.Drawing.Size(81, 13);
            this.lblTransferTime.TabIndex = 2;
            this.lblTransferTime.Text = "_Transfer Time:";
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(3, 97);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(66, 13);
            this.lblFrequency.TabIndex = 4;
            this.lblFrequency.Text = "_Frequency:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbMoreThanDaily);
            this.groupBox1.Controls.Add(this.tbHoursMins);
            this.groupBox1.Controls.Add(this.cboHoursMins);
            this.groupBox1.Controls.Add(this.lblDailyFrequency);
            this.groupBox1.Controls.Add(this.lblStartDate);
            this.groupBox1.Controls.Add(this.lblFrequency);
            this.groupBox1.Controls.Add(this.dtpStartDate);
            this.groupBox1.Controls.Add(this.lblTransferTime);
            this.groupBox1.Controls.Add(this.dtpTransferTime);
            this.groupBox1.Controls.Add(this.cboFreq);
            this.groupBox1.Location = new System.Drawing.Point(6, 221);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 146);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // cbMoreThanDaily
            // 
            this.cbMoreThanDaily.AutoSize = true;
            this.cbMoreThanDaily.Location = new System.Drawing.Point(134, 76);
            this.cbMoreThanDaily.Name = "cbMoreThanDaily";
            this.cbMoreThanDaily.Size = new System.Drawing.Size(15, 14);
            this.cbMoreThanDaily.TabIndex = 9;
            this.cbMoreThanDaily.UseVisualStyleBackColor = true;
            this.cbMoreThanDaily.CheckedChanged += new System.EventHandler(this.cbMoreThanDaily_CheckedChanged);
            // 
            // tbHoursMins
            // 
            this.tbHoursMins.Location = new System.Drawing.Point(155, 73);
            this.tbHoursMins.Name = "tbHoursMins";
            this.tbHoursMins.Size = new System.Drawing.Size(50, 20);
            this.tbHoursMins.TabIndex = 8;
            // 
            // cboHoursMins
            // 
            this.cboHoursMins.FormattingEnabled = true;
            this.cboHoursMins.Location = new System.Drawing.Point(211, 73);
            this.cboHoursMins.Name = "cboHoursMins";
            this.cboHoursMins.Size = new System.Drawing.Size(66, 21);
            this.cboHoursMins.TabIndex = 7;
            this.cboHoursMins.SelectedIndexChanged += new System.EventHandler(this.cboHoursMins_SelectedIndexChanged);
            // 
            // lblDailyFrequency
            // 
            this.lblDailyFrequency.AutoSize = true;
            this.lblDailyFrequency.Location = new System.Drawing.Point(131, 56);
            this.lblDailyFrequency.Name = "lblDailyFrequency";
            this.lblDailyFrequency.Size = new System.Drawing.Size(107, 13);
            this.lblDailyFrequency.TabIndex = 6;
            this.lblDailyFrequency.Text = "_Per Day Frequency:";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(3, 16);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(64, 13);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "_Start Date:";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Location = new System.Drawing.Point(6, 32);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(272, 20);
            this.dtpStartDate.TabIndex = 0;
            // 
            // grpStatus
            // 
            this.grpStatus.Controls.Add(this.btnInstall);
            this.grpStatus.Controls.Add(this.btnUninstall);
            this.grpStatus.Controls.Add(this.lblStatus);
            this.grpStatus.Controls.Add(this.btnStop);
            this.grpStatus.Controls.Add(this.btnPlay);
            this.grpStatus.Location = new System.Drawing.Point(6, 6);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(284, 64);
            this.grpStatus.TabIndex = 6;
            this.grpStatus.TabStop = false;
            this.grpStatus.Text = "_Service Status";
            // 
            // btnInstall
            // 
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstall.Image = global::SimpleSend.Properties.Resources.AddTableHS;
            this.btnInstall.Location = new System.Drawing.Point(198, 21);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(37, 31);
            this.btnInstall.TabIndex = 4;
            this.toolTips.SetToolTip(this.btnInstall, "Install Service");
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnUninstall
            // 
            this.btnUninstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUninstall.Image = global::SimpleSend.Properties.Resources.DeleteHS;
            this.btnUninstall.Location = new System.Drawing.Point(241, 21);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(37, 31);
            this.btnUninstall.TabIndex = 3;
            this.toolTips.SetToolTip(this.btnUninstall, "Uninstall Service");
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(104, 30);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(76, 13);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Service Status";
            // 
            // btnStop
            // 
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStop.Image = global::SimpleSend.Properties.Resources.StopHS;
            this.btnStop.Location = new System.Drawing.Point(52, 21);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(37, 31);
            this.btnStop.TabIndex = 1;
            this.toolTips.SetToolTip(this.btnStop, "Stop Service");
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlay.Image = global::SimpleSend.Properties.Resources.PlayHS;
            this.btnPlay.Location = new System.Drawing.Point(9, 21);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(37, 31);
            this.btnPlay.TabIndex = 0;
            this.toolTips.SetToolTip(this.btnPlay, "Start Service");
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // lbServProjects
            // 
            this.lbServProjects.FormattingEnabled = true;
            this.lbServProjects.Location = new System.Drawing.Point(6, 91);
            this.lbServProjects.Name = "lbServProjects";
            this.lbServProjects.Size = new System.Drawing.Size(284, 95);
            this.lbServProjects.TabIndex = 12;
            this.lbServProjects.SelectedIndexChanged += new System.EventHandler(this.lbServProjects_SelectedIndexChanged);
            // 
            // btnAddProj
            // 
            this.btnAddProj.Location = new System.Drawing.Point(6, 192);
            this.btnAddProj.Name = "btnAddProj";
            this.btnAddProj.Size = new System.Drawing.Size(140, 29);
            this.btnAddProj.TabIndex = 13;
            this.btnAddProj.Text = "Add Project from File";
            this.btnAddProj.UseVisualStyleBackColor = true;
            this.btnAddProj.Click += new System.EventHandler(this.btnAddProj_Click);
            // 
            // btnRemoveProj
            // 
            this.btnRemoveProj.Location = new System.Drawing.Point(150, 192);
            this.btnRemoveProj.Name = "btnRemoveProj";
            this.btnRemoveProj.Size = new System.Drawing.Size(140, 29);
            this.btnRemoveProj.TabIndex = 14;
            this.btnRemoveProj.Text = "Remove";
            this.btnRemoveProj.UseVisualStyleBackColor = true;
            this.btnRemoveProj.Click += new System.EventHandler(this.btnRemoveProj_Click);
            // 
            // lblProjList
            // 
            this.lblProjList.AutoSize = true;
            this.lblProjList.Location = new System.Drawing.Point(3, 75);
            this.lblProjList.Name = "lblProjList";
            this.lblProjList.Size = new System.Drawing.Size(168, 13);
            this.lblProjList.TabIndex = 15;
            this.lblProjList.Text = "_Projects to be run by the service:";
            // 
            // ServiceOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 403);
            this.Controls.Add(this.lblProjList);
            this.Controls.Add(this.btnRemoveProj);
            this.Controls.Add(this.btnAddProj);
            this.Controls.Add(this.lbServProjects);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSaveChanges);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceOptionsForm";
            this.Text = "_Add to Sheduled Task";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
