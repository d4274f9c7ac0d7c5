/*
 * Edits one FTP transfer on a Windows form: server settings, a list of destination directories
 * and, for each directory, the file sets sent there. The AssociatedObject getter packs the
 * controls into a new CFtpTransfer, and its setter loads one back. Connect builds a CFtpBrowser
 * for the folder list view. Server lines come in through LoggingEvent, and the end of each listing
 * arrives in FtpFolderListPopulated, which hands errors to ProcessPopulateException. Each
 * directory item keeps its file set names in Tag, while transfer options ride in the form's own
 * Tag and count toward IsDirty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using FtpLib;

using SimpleShared;
using SimpleShared.Utils;

using SimpleSend.Controls;
using SimpleSend.BLL;
using SimpleSend.Utils.Network;

namespace SimpleSend.Forms
{
	/// <summary>
	/// FTP Transfer Form.
	/// </summary>
	public partial class FTPTransferForm : Form, IComponentForm, ILocalizableForm, IDirty
	{  
		/// <summary>
		/// Characters that make AddDirectoryClick reject a typed directory.
		/// </summary>
		private const string InvalidPathChars = @"?<>*|""";

		/// <summary>
		/// Set by MarkDirty from the control change handlers. IsDirty also checks the options held
		/// in Tag.
		/// </summary>
		private bool m_isDirty;

		/// <summary>
		/// FTP reply codes that ProcessPopulateException compares with FtpException.ErrorCode.
		/// </summary>
		private enum FtpError
		{
			SyntaxError = 500,
			NotLoggedIn = 530,
			RequestedActionNotTaken = 550
		}

		/// <summary>
		/// Used by LoggingEvent to re-invoke itself on the UI thread.
		/// </summary>
		private delegate void LoggingEventDelegate( object sender, BrowserLoggingEventArgs e ); 

		/// <summary>
		/// Localize runs in finally, so labels get their text even when setup throws.
		/// </summary>
		public FTPTransferForm()
		{
			try
			{
				InitializeComponent();

				// Puts the splitter 12 pixels below the SSL checkbox, so the whole settings panel
				// stays visible.
				scFTPTransfer.SplitterDistance = chkEnableSsl.Bottom + 12;
				cboFTPMode.SelectedIndex = 0;
				cboFTPTransferMode.SelectedIndex = 0;

				// Gives the file set control the same directory list this form fills and reads.
				ctrlFileSet.Directories = lvDirectories;
			}
			catch( Exception ex )
			{
				ExceptionProcessor.Process( ex );
			}
			finally
			{
				Localize();
			}
		}

		#region Properties

		public FileSetControl FileSetControl
		{
			get { return ctrlFileSet; }
			set { ctrlFileSet = value; }
		}

		#endregion //Properties

		#region Methods

		#region Private

		/// <summary>
		/// true is the disconnected state: inputs are editable and Close is disabled. false locks
		/// the inputs while a connection is open.
		/// </summary>
		private void EnableConnectButtons( bool flag )
		{
			btnConnect.Enabled = flag;
			btnCloseConnection.Enabled = !flag;
			txtHost.Enabled = flag;
			txtPort.Enabled = flag;
			txtUserName.Enabled = flag;
			txtPassword.Enabled = flag;
			cboFTPMode.Enabled = flag;
			chkEnableSsl.Enabled = flag;
			cboFTPTransferMode.Enabled = flag;
		}

		private void CloseConnection()
		{
			flvFTP.Browser.CloseConnection();

			flvFTP.Items.Clear();
			EnableConnectButtons( true );
		}

		/// <summary>
		/// Turns a listing error into a user message and decides two things: whether to drop the
		/// connection and whether to report through ExceptionProcessor.
		/// </summary>
		private void ProcessPopulateException( Exception ex )
		{
			bool bCloseConnection = true;
			bool bLog = true;
			// An aborted worker thread counts as a cancel. A red "Q" line is logged and no error
			// is shown, but the connection is still closed.
			if( ex is System.Threading.ThreadAbortException )
			{
				LoggingEvent( this, new BrowserLoggingEventArgs( "Q" + Localizer.GetString( "FTPTransferForm_ConnectionClosed" ) ) );
				bLog = false;
			}
			else if( ex is FtpException )
			{
				FtpException fex = ex as FtpException;
				// A PORT refusal with 500 suggests passive mode. Other PORT codes fall through to
				// the generic wrapping below.
				if( fex.Command == "PORT" )
				{
					if( fex.ErrorCode == (int)FtpError.SyntaxError )
						ex = new ApplicationException( String.Format( "{0}\r\n{1}", Localizer.GetString( "FTPTransferForm_ConnectionError" ), Localizer.GetString( "FTPTransferForm_TryToUsePassiveMode" ) ) );
				}
				else if( fex.ErrorCode == (int)FtpError.RequestedActionNotTaken )
				{
					// For 550 a message box is the only feedback and the connection stays open, so
					// the user can pick another folder.
					MessageBoxProcessor.Show( String.Format( Localizer.GetString( "FTPTransferForm_RequestedActionCannotBeDone" ), "\r\n\r\n", fex.Message ) );
					bCloseConnection = false;
					bLog = false;
				}
				else if( fex.ErrorCode == (int)FtpError.NotLoggedIn )
					ex = new ApplicationException( Localizer.GetString( "Common_InvalidUserNameOrPassword" ) );
				else
					ex = new ApplicationException( String.Format( Localizer.GetString( "FTPTransferForm_RequestedActionCannotBeDone" ), "\r\n\r\n", fex.Message ) );
			}
			else if( ex is System.Net.Sockets.SocketException && ( ex as System.Net.Sockets.SocketException ).SocketErrorCode == System.Net.Sockets.SocketError.ConnectionAborted )
			{
				ex = new ApplicationException( Localizer.GetString( "FTPTransferForm_ConnectionAbortedByServer" ) );
			}
			// Anything not yet converted is wrapped in the generic connection error, with the
			// original kept as the inner exception.
			if( !( ex is ApplicationException ) )
				ex = new ApplicationException( String.Format( Localizer.GetString( "FTPTransferForm_ConnectionError" ), ex.Message ), ex );
			
			if( bCloseConnection )
				CloseConnection();
			if( bLog )
				ExceptionProcessor.Process( ex );
		}

		#endregion //Private

		#endregion //Methods

		#region IComponentForm Members

		public object AssociatedObject
		{
			get
			{
				// Keys are directory paths. Values are the file set lists kept in each item's Tag,
				// which may be null for a directory with none assigned.
				CSerializedSortedDictionary<string, List<string>> selectedFolders = new CSerializedSortedDictionary<string, List<string>>();
				for( int i = 0; i < lvDirectories.Items.Count; i++ )
					selectedFolders.Add( lvDirectories.Items[i].Text, (List<string>)lvDirectories.Items[i].Tag );
				int port;
				// A port that does not parse falls back to the default FTP port instead of
				// failing.
				if( !int.TryParse( txtPort.Text, out port ) )
					port = SimpleSend.Utils.Constants.DEFAULT_FTP_PORT;
				// Convert.ToBoolean maps index 0 (Active) to false and 1 (Passive) to true, the
				// same mapping the setter reverses.
				CFtpTransfer ftpTransfer = new CFtpTransfer( Name, txtUserName.Text, txtPassword.Text, txtHost.Text, selectedFolders, port, Convert.ToBoolean( cboFTPMode.SelectedIndex ), chkEnableSsl.Checked, cboFTPTransferMode.SelectedIndex );
				// Options are whatever the setter last stored in Tag.
				ftpTransfer.Options = (CFtpTransferOptions)this.Tag;
				return ftpTransfer;
			}
			set
			{
				// A null value leaves every control unchanged.
				if( value == null )
					return;
				Trace.Assert( value is CFtpTransfer );
				CFtpTransfer ftpTransfer = value as CFtpTransfer;
				txtUserName.Text = ftpTransfer.UserName;
				txtPassword.Text = ftpTransfer.Password;
				txtHost.Text = ftpTransfer.Host;
				txtPort.Text = ftpTransfer.Port.ToString();
				cboFTPMode.SelectedIndex = ftpTransfer.UsePassiveMode ? 1 : 0;
				chkEnableSsl.Checked = ftpTransfer.EnableSsl;
				cboFTPTransferMode.SelectedIndex = ftpTransfer.FTPTransferMode;

				// The directory list is replaced only when the transfer carries items. Otherwise
				// the existing rows stay.
				if( ftpTransfer.Items != null )
				{
					lvDirectories.Items.Clear();
					SortedDictionary<string, List<string>> dirs = ftpTransfer.Items;
					foreach( string s in dirs.Keys )
					{
						ListViewItem ofd = new ListViewItem( s );
						// Items.Find in AddDirectoryClick matches on Name.
						ofd.Name = s;
						if( dirs[s] != null )
							ofd.Tag = dirs[s];
						lvDirectories.Items.Add( ofd );
					}
				}
				// Refreshes the file set control for the current selection, which after the reload
				// is usually none, so it is cleared.
				DirectorySelectedIndexChanged( null, null );
				this.Tag = ftpTransfer.Options;
			}
		}

		public void SetFileSets( List<string> lstFileSetNames )
		{
			FileSetControl.SetFileSets( lstFileSetNames );
		}

		#endregion //IComponentForm Members

		#region ILocalizableForm Members

		/// <summary>
		/// Localizes all resources.
		/// </summary>
		public void Localize()
		{
			// FtpTransferForm
			btnCloseConnection.Text = Localizer.GetString( "FTPTransferForm_CloseConnection" );
			// Rebinds every caption from the localizer. The combo items are replaced by index, so
			// both combos must keep their designer item counts (2 and 3).
			btnConnect.Text = Localizer.GetString( "FTPTransferForm_Connect" );
			lblFtpMode.Text = Localizer.GetString( "FTPTransferForm_FTPMode" );
			lblPort.Text = Localizer.GetString( "FTPTransferForm_Port" );
			lblPassword.Text = Localizer.GetString( "FTPTransferForm_Password" );
			lblUserName.Text = Localizer.GetString( "FTPTransferForm_UserName" );
			lblRemoteHost.Text = Localizer.GetString( "FTPTransferForm_FTPRemoteHost" );
			lblFtpLog.Text = Localizer.GetString( "FTPTransferForm_FTPLog" );
			lblFtpBrowser.Text = Localizer.GetString( "FTPTransferForm_FTPBrowser" );
			lblDirectory.Text = Localizer.GetString( "FTPTransferForm_Directory" );
			btnRemoveDir.Text = Localizer.GetString( "FTPTransferForm_RemoveDirectory" );
			lblDestinationDirectories.Text = Localizer.GetString( "FTPTransferForm_DestinationDirectories" );
			btnAddDir.Text = Localizer.GetString( "FTPTransferForm_AddDirectory" );
			chkEnableSsl.Text = Localizer.GetString( "FTPTransferForm_UseSslConnection" );
			
			cboFTPMode.Items[0] = Localizer.GetString( "FTPTransferForm_FTPModeActive" );
			cboFTPMode.Items[1] = Localizer.GetString( "FTPTransferForm_FTPModePassive" );
			lblFtrTransferMode.Text = Localizer.GetString( "FTPTransferForm_FTPTransferMode" );
			cboFTPTransferMode.Items[0] = Localizer.GetString( "FTPTransferForm_FTPTransferMode_Auto" );
			cboFTPTransferMode.Items[1] = Localizer.GetString( "FTPTransferForm_FTPTransferMode_Ascii" );
			cboFTPTransferMode.Items[2] = Localizer.GetString( "FTPTransferForm_FTPTransferMode_Binary" );
			flvFTP.Columns[0].Text = Localizer.GetString( "FTPTransferForm_ColumnDirectory" );
			lblTitleFtpSettings.Text = Localizer.GetString( "FTPTransferForm_TitleFtpSettings" );
			lblTitleSelectFolder.Text = Localizer.GetString( "FTPTransferForm_TitleSelectFolder" );
			lblTitleAddDestination.Text = Localizer.GetString( "FTPTransferForm_TitleAddDestination" );
			lblTitleSelectFileSets.Text = Localizer.GetString( "FTPTransferForm_TitleSelectFileSets" );
			toolTip.SetToolTip( flvFTP, Localizer.GetString( "FTPTransferForm_ToolTipFTPBrowser" ) );
			toolTip.SetToolTip( lvDirectories, Localizer.GetString( "FTPTransferForm_ToolTipDestinationFolders" ) );

			FileSetControl.Localize();
			toolTip.SetToolTip( FileSetControl.ListView, Localizer.GetString( "FTPTransferForm_ToolTipFileSet" ) );
			FileSetControl.ListCaption = Localizer.GetString( "FTPTransferForm_FileSetControlListCaption" );
		}

		public bool IsDirty
		{
			get
			{ 
				// An edit on the form itself is enough. Otherwise the result depends on the
				// options object, if there is one.
				if( m_isDirty ) 
					return true;
				CFtpTransferOptions ftpTransferOptions = this.Tag as CFtpTransferOptions;
				return ftpTransferOptions != null && ftpTransferOptions.IsDirty;
			}
		}

		public void MarkDirty()
		{
			m_isDirty = true;
		}

		public void ResetDirty()
		{
			// Clears both sources IsDirty reads, so a saved form reports clean.
			m_isDirty       = false;
			var ftpTransferOptions = this.Tag as CFtpTransferOptions;
			if( ftpTransferOptions != null )
				ftpTransferOptions.ResetDirty();
		}

		#endregion //ILocalizableForm Members


		#region Event Handlers

		private void MarkDirtyHandler( object sender, EventArgs e )
		{
			MarkDirty();
		}

		private void ctrlFileSet_ItemAdded( ListViewItem lvItem )
		{
			MarkDirty();
		}

		private void ctrlFileSet_ItemRemoved( ListViewItem lvItem )
		{
			MarkDirty();
		}

		private void ConnectClick( object sender, EventArgs e )
		{
			try
			{
				string url = txtHost.Text.ToLower();
				// Removes a leading six-character scheme such as "ftp:\\", because the scheme is
				// prepended again when the browser is created.
				if( url.StartsWith( SimpleSend.Utils.Constants.FTP_PROTOCOL ) || url.StartsWith( "ftp:\\\\" ) )
					txtHost.Text = txtHost.Text.Remove( 0, 6 );
				int port;
				// Port must be an integer from 0 to 65535. For example, "70000" shows the
				// invalid-port message and no connection is made.
				if( !int.TryParse( txtPort.Text, out port ) || !( port >= 0 && port <= 65535 ) )
				{
					MessageBoxProcessor.Show( "FTPTransferForm_InvalidPortNumber" );
					return;
				}
				// True whenever the second FTP mode item is selected.
				bool useTls = cboFTPMode.SelectedIndex != 0;
				var enableSsl = chkEnableSsl.Checked;
				flvFTP.Browser = new CFtpBrowser( SimpleSend.Utils.Constants.FTP_PROTOCOL + txtHost.Text, txtUserName.Text, txtPassword.Text, txtPort.Text, useTls, enableSsl, cboFTPTransferMode.SelectedIndex );
				// Subscribed before InitializeView, so log lines from the first listing reach the
				// log box.
				flvFTP.Browser.LoggingEvent += LoggingEvent;
				flvFTP.Items.Clear();
				// Inputs are locked before the listing starts. Both catch blocks unlock them again
				// on failure.
				EnableConnectButtons( false );
				flvFTP.InitializeView();
			}
			catch( UriFormatException ufex )
			{
				EnableConnectButtons( true );
				ExceptionProcessor.Process( new ApplicationException( "FtpTransferForm_InvalidUri", ufex ) );
			}
			catch( Exception ex )
			{
                EnableConnectButtons( true );
				ExceptionProcessor.Process( new ApplicationException( "FTPTransferForm_UnableToConnect", ex ) );
			}
		}

		private void CloseConnectClick( object sender, EventArgs e )
		{
			// While a listing is running, the view is cancelled and the connection is closed.
			if( flvFTP.IsBusy )
			{
				// Disabled so a second click cannot arrive while the cancel is pending.
				btnCloseConnection.Enabled = false;
				flvFTP.CancelPopulate();
				flvFTP.Browser.CloseConnection();
				// will close connection gracefully in FtpFolderListPopulated()
			}
			else
			{
				CloseConnection();
				LoggingEvent( this, new BrowserLoggingEventArgs( "Q" + Localizer.GetString( "FTPTransferForm_ConnectionClosed" ) ) );
			}
		}

		private void AddDirectoryClick( object sender, EventArgs e )
		{
			if( String.IsNullOrEmpty( txtDirectory.Text.Trim() ) ) return;

			if( txtDirectory.Text.IndexOfAny( InvalidPathChars.ToCharArray() ) != -1 )
			{
				MessageBoxProcessor.Show( "FTPTransferForm_InvalidFolderSpecified" );
				return;
			}
			// Duplicates are found by item Name, which is set to the path at add and load.
			if( lvDirectories.Items.Find( txtDirectory.Text, false ).Length > 0 )
			{
				MessageBoxProcessor.Show( "FtpTransferForm_DirectoryExists" );
				return;
			}

			// A new directory has no Tag, so it holds no file sets until some are chosen for it.
			ListViewItem ofd = new ListViewItem( txtDirectory.Text );
			ofd.Name = txtDirectory.Text;
			lvDirectories.Items.Add( ofd );
			MarkDirty();
		}

		private void RemoveDirectoryClick( object sender, EventArgs e )
		{
			// lvDirectories is single-select, so at most one item is removed per click.
			foreach( ListViewItem selectedItem in lvDirectories.SelectedItems )
			{
				selectedItem.Remove();
				MarkDirty();
			}
		}

		private void DirectorySelectedIndexChanged( object sender, EventArgs e )
		{
			// Cleared first, so a directory without file sets shows an empty list.
			FileSetControl.ListView.Clear();
			if( lvDirectories.SelectedItems.Count > 0 && lvDirectories.SelectedItems[0].Tag != null )
			{
				Trace.Assert( lvDirectories.SelectedItems[0].Tag is List<String> );
				ctrlFileSet.CurrentFileSets = (List<string>)lvDirectories.SelectedItems[0].Tag;
			}
		}

		private void LoggingEvent( object sender, BrowserLoggingEventArgs e )
		{
			// The browser may raise this on a worker thread. Invoke blocks until the UI thread has
			// appended the line.
			if( InvokeRequired )
			{
				Invoke( new LoggingEventDelegate( LoggingEvent ), new Object[] { sender, e } );
			}
			else
			{
				// The first character is a type code: C and S pick dark colours, Q is red,
				// anything else is black. The rest is the text shown.
				string type = e.Message.Substring( 0, 1 );
				string message = e.Message.Substring( 1 );

                //suppress passwords
				if( message.Length >= 4 )
				{
					// The password is masked to its own length. For example, "PASS secret" (11
					// chars) becomes "PASS " followed by 6 mask characters.
					if( message.Substring( 0, 4 ) == "PASS" )
					{
						var asterisk = new char();
                        asterisk = (char)9679;
						message = "PASS " + new string( asterisk, message.Length - 5 );
					}
				}

				Color color;
				switch( type )
				{
					case "C":
						color = Color.FromArgb( 0, 0, 64 );
						break;
					case "S":
						color = Color.FromArgb( 0, 64, 0 );
						break;
					case "Q":
						color = Color.FromArgb( 255, 0, 0 );
						break;
					default:
						color = Color.Black;
						break;
				}
				// Moves the caret to the end so the colour applies only to the appended line, then
				// scrolls it into view.
				rtbFTPLog.SelectionStart = rtbFTPLog.Text.Length;
				rtbFTPLog.SelectionColor = color;
				rtbFTPLog.SelectedText = message + "\r\n";
				rtbFTPLog.ScrollToCaret();
			}
		}

		private void FtpFolderListPopulated( object sender, PopulateViewCompletedEventArgs e )
		{
			if( e.Error != null )
			{
				// A cancel started in CloseConnectClick finishes here or in the Cancelled branch,
				// which does the cleanup.
				ProcessPopulateException( e.Error );
			}
			else if( e.Cancelled )
			{
				// we cancelled
				CloseConnection();
			}
			else
			{
				// Copies the listed folder into the directory box with escapes decoded ("%20"
				// becomes a space), ready for Add Directory.
				txtDirectory.Text = Uri.UnescapeDataString( e.AbsolutePath );
			}
		}

		private void lvFTP_Resize( object sender, EventArgs e )
		{
			// Keeps scSelectFolder inside lvFTP below the title label, with a 2 pixel inset on
			// each side, since lvFTP only draws the background.
			scSelectFolder.Location = new System.Drawing.Point( lvFTP.Left + 2, lblTitleSelectFolder.Bottom + lblTitleSelectFolder.Margin.Bottom ); //////Divider space
			scSelectFolder.Size = new System.Drawing.Size( lvFTP.ClientSize.Width - 4, lvFTP.ClientSize.Height - scSelectFolder.Top );
		}

		#endregion //Event Handlers
	}
}
