namespace SimpleSend.TabPages
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using SimpleSend;
    using SimpleSend.BLL;
    using SimpleSend.Forms;
    using SimpleSend.Utils;

    /// <summary>
    /// Options page for the project's logging settings.
    /// </summary>
    public partial class ProjectOptionsControl : UserControl, IOptionsControl, IDirty, ILocalizableForm
    {
        private CProjectOptions options;
        private bool m_isDirty;

        /// <summary>
        /// Occurs when the <see cref="IDirty"/> state of the ProjectOptionsControl was changed.
        /// </summary>
        public event StateChangedHandler StateChanged;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectOptionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // This runs after InitializeComponent so the localized texts replace the designer
            // texts.
            Localize();
        }

        #region IOptionsControl Members

        /// <summary>
        /// Sets the options.
        /// </summary>
        /// <param name="obj">The new options.</param>
        public void SetOptions( COptionsObject obj )
        {
            // Loading values into the controls fires TextChanged and CheckedChanged, which mark
            // the page dirty, so the flag from before the load is kept and put back afterwards.
            bool oldIsDirty = m_isDirty;

            // The cast throws InvalidCastException if obj is not a CProjectOptions.
            options = ( CProjectOptions ) obj;
            txtLogFileName.Text = options.LogFile;
            chbOverwriteLogs.Checked = options.OverwriteLog;
            chbEnableLogging.Checked = options.EnableLogging;
            // CheckedChanged fires only when the value actually changes, so it is called directly
            // to make the enabled states match the loaded setting either way.
            chbEnableLogging_CheckedChanged( this, null );

            // Put back through SetDirtyFlagState, so listeners that saw the page turn dirty hear
            // that it is clean again.
            SetDirtyFlagState( oldIsDirty );
        }

        /// <summary>
        /// Sets the business object associated with this TabPage. In cases where the tab can be opened/selected
        /// only when a certain businessobjecis selected, this allows the tab to always know about the object
        /// even when it's not selected
        /// </summary>
        /// <param name="bizObj">The business object associated with this tab.</param>
        public void SetBusinessObject( CBusinessObject bizObj )
        {
            // Not really needed for the local project options
        }

        /// <summary>
        /// Updates the options.
        /// </summary>
        public void UpdateOptions()
        {
            options.LogFile = txtLogFileName.Text;
            options.OverwriteLog = chbOverwriteLogs.Checked;
            options.EnableLogging = chbEnableLogging.Checked;

            // Once the values are copied into the options, the page counts as saved.
            ResetDirty();
        }

        /// <summary>
        /// Makes sure the information we got is valid.
        /// </summary>
        public void VerifyOptions()
        {
            // The file name is checked only while logging is on, because the text box is enabled
            // exactly when chbEnableLogging is checked.
            if ( txtLogFileName.Enabled )
            {
                // An empty name gets its own message before the general file name check.
                if ( string.IsNullOrEmpty( txtLogFileName.Text ) )
                    throw new ApplicationException(
                        Localizer.GetString( "ProjectOptionsControl_SelectLogFile" ) );
                if ( !PathUtils.IsValidFileName( txtLogFileName.Text ) )
                    throw new ApplicationException(
                        Localizer.GetString( "ProjectOptionsControl_EnteredLogFileNameIsNotValid" ) );
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The file name label, text box, browse button and overwrite box are usable only while
        /// logging is on.
        /// </summary>
        private void chbEnableLogging_CheckedChanged( object sender, EventArgs e )
        {
            lbLogFileName.Enabled = chbEnableLogging.Checked;
            txtLogFileName.Enabled = chbEnableLogging.Checked;
            btnLogFileNameBrowse.Enabled = chbEnableLogging.Checked;
            chbOverwriteLogs.Enabled = chbEnableLogging.Checked;

            MarkDirty();
        }

        private void btnLogFileNameBrowse_Click( object sender, EventArgs e )
        {
            using ( SaveFileDialog sfD = new SaveFileDialog() )
            {
                sfD.DefaultExt = "log";
                sfD.FileName = txtLogFileName.Text;
                sfD.Filter = String.Format( "{0} (*.log)|*.log|{1} (*.*)|*.*", Localizer.GetString( "ProjectOptionsControl_LogFiles" ), Localizer.GetString( "MainForm_AllFiles" ) );
                // The dialog only picks a name, so picking an existing file raises no prompt;
                // whether it is overwritten is set by chbOverwriteLogs.
                sfD.OverwritePrompt = false;
                sfD.RestoreDirectory = true;
                if ( sfD.ShowDialog() == DialogResult.OK )
                {
                    // Setting the text raises TextChanged, which marks the page dirty.
                    txtLogFileName.Text = sfD.FileName;
                }
            }
        }

        private void MarkDirtyHandler( object sender, EventArgs e )
        {
            MarkDirty();
        }

        #endregion

        #region Localization

        public void Localize()
        {
            gbLogging.Text = Localizer.GetString( "ProjectOptionsControl_Logging" );
            lbLogFileName.Text = Localizer.GetString( "ProjectOptionsControl_LogFilename" );
            chbOverwriteLogs.Text = Localizer.GetString( "ProjectOptionsControl_Overwrite" );
            chbEnableLogging.Text = Localizer.GetString( "ProjectOptionsControl_EnableLogging" );
            btnLogFileNameBrowse.Text = Localizer.GetString( "Common_3Points" );
        }

        #endregion

        #region IDirty Members

        /// <summary>
        /// Gets a value indicating whether this instance has changes that need to be saved.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
        }

        /// <summary>
        /// Used for marking the project options control IsDirty status. This will set a flag indicating that 
        /// the control has changes and that the app needs to cary about saving them.
        /// </summary>
        public void MarkDirty()
        {
            SetDirtyFlagState( true );
        }

        /// <summary>
        /// Used for reseting the project options control IsDirty status. This will clear the flag indicating that 
        /// the control has changes and that the app needs to cary about saving them or dropping them.
        /// </summary>
        public void ResetDirty()
        {
            SetDirtyFlagState( false );
        }

        /// <summary>
        /// Sets the IsDirty flag state.
        /// </summary>
        /// <param name="isDirty">true if this instace has modifications that need to be saved; otherwise, false.</param>
        void SetDirtyFlagState( bool isDirty )
        {
            bool oldFlag = m_isDirty;
            m_isDirty = isDirty;

            // StateChanged is raised only when the flag actually changes, not on repeated calls
            // with the same value.
            if ( oldFlag != m_isDirty )
            {
                OnStateChanged( EventArgs.Empty );
            }
        }

        /// <summary>
        /// This is called when the DirtyProperty value changes.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnStateChanged( EventArgs e )
        {
            if ( StateChanged != null )
                StateChanged( this, e );
        }

        #endregion

    }
}
