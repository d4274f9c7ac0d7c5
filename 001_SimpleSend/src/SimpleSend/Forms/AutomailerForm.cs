using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Simple.FileFunctions;
using SimpleSend.BLL;
using ODBCHelper = SimpleSend.Utils.ODBCHelper;

namespace SimpleSend.Forms
{
	/// <summary>
	/// Automailer Form: the data source and table whose rows become mails, and the mail template
	/// whose %Column% fields are filled from each row.
	/// </summary>
	public class AutomailerForm : ComponentFormBase, IComponentForm, ILocalizableForm
	{

		public AutomailerForm()
		{
			InitializeComponent();
			rbConnection[(int)EConnectionType.System].Checked = true;
			Localize();
		}

		private EConnectionType ConnectionType
		{
			get { return (EConnectionType)Array.FindIndex(rbConnection, rb => rb.Checked); }
		}

		#region IComponentForm Members

		public object AssociatedObject
		{
			get
			{
				CEMail template = new CEMail(txtTo.Text, txtSubject.Text, txtBody.Text, txtAttachment.Text);
				template.CC = txtCC.Text;
				CAutomailer automailer = new CAutomailer(Name, cboDSN.Text, txtFileDSN.Text, txtAccessFile.Text, txtCustom.Text, ConnectionType, template);
				automailer.TableName = cboTable.Text;
				automailer.Options = (CAutomailerOptions)Tag;
				return automailer;
			}
			set
			{
				if (value == null)
					return;
				Trace.Assert(value is CAutomailer);
				CAutomailer automailer = (CAutomailer)value;
				rbConnection[(int)automailer.ConnectionType].Checked = true;
				cboDSN.Text = automailer.SystemDSN;
				txtFileDSN.Text = automailer.FileDSN;
				txtAccessFile.Text = automailer.AccessDBFile;
				txtCustom.Text = automailer.Custom;
				cboTable.Text = automailer.TableName;
				txtTo.Text = automailer.Email.To;
				txtCC.Text = automailer.Email.CC;
				txtSubject.Text = automailer.Email.Subject;
				txtBody.Text = automailer.Email.Body;
				txtAttachment.Text = automailer.Email.Attachment;
				Tag = automailer.Options;
			}
		}

		/// <summary>
		/// An automailer sends no file sets.
		/// </summary>
		public void SetFileSets(List<string> lstFileSetNames)
		{
		}

		#endregion

		#region ILocalizableForm Members

		public void Localize()
		{
			lblTitleDataSource.Text = Localizer.GetString("AutomailerForm_TitleDataSource");
			rbConnection[(int)EConnectionType.System].Text = Localizer.GetString("AutomailerForm_SystemDSN");
			rbConnection[(int)EConnectionType.File].Text = Localizer.GetString("AutomailerForm_FileDSN");
			rbConnection[(int)EConnectionType.Access].Text = Localizer.GetString("AutomailerForm_AccessFile");
			rbConnection[(int)EConnectionType.Custom].Text = Localizer.GetString("AutomailerForm_CustomConnectionString");
			lblTable.Text = Localizer.GetString("AutomailerForm_Table");
			lblTitleTemplate.Text = Localizer.GetString("AutomailerForm_TitleTemplate");
			lblTo.Text = Localizer.GetString("AutomailerForm_To");
			lblCC.Text = Localizer.GetString("AutomailerForm_CC");
			lblSubject.Text = Localizer.GetString("AutomailerForm_Subject");
			lblBody.Text = Localizer.GetString("AutomailerForm_Body");
			lblAttachment.Text = Localizer.GetString("AutomailerForm_Attachment");
		}

		#endregion

		#region Event Handlers

		private void DSNDropDown(object sender, EventArgs e)
		{
			string sText = cboDSN.Text;
			cboDSN.Items.Clear();
			cboDSN.Items.AddRange(ODBCHelper.GetDSNList().ToArray());
			cboDSN.Text = sText;
		}

		/// <summary>
		/// Offers the tables of the chosen data source, where its driver lists them.
		/// </summary>
		private void TableDropDown(object sender, EventArgs e)
		{
			string sText = cboTable.Text;
			cboTable.Items.Clear();
			try
			{
				CAutomailer automailer = (CAutomailer)AssociatedObject;
				cboTable.Items.AddRange(new ODBCHelper(automailer.ConnectionString, (SimpleSend.Utils.EConnectionType)automailer.ConnectionType).GetTableList().ToArray());
			}
			catch (Exception ex)
			{
				ExceptionProcessor.Process(ex);
			}
			cboTable.Text = sText;
		}

		#endregion

		#region Designer

		private Label lblTitleDataSource, lblTable, lblTitleTemplate, lblTo, lblCC, lblSubject, lblBody, lblAttachment;
		private RadioButton[] rbConnection;
		private ComboBox cboDSN, cboTable;
		private TextBox txtFileDSN, txtAccessFile, txtCustom, txtTo, txtCC, txtSubject, txtBody, txtAttachment;

		private void InitializeComponent()
		{
			SuspendLayout();
			AnchorStyles wide = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblTitleDataSource = new TitleLabel(0, 0, 817) { Anchor = wide };
			rbConnection = new RadioButton[4];
			for (int i = 0; i < rbConnection.Length; i++)
			{
				rbConnection[i] = new RadioButton { Bounds = new Rectangle(12, 26 + 28 * i, 200, 20) };
				rbConnection[i].CheckedChanged += MarkDirtyHandler;
			}
			cboDSN = new ComboBox { Bounds = new Rectangle(220, 25, 585, 21), Anchor = wide };
			txtFileDSN = new TextBox { Bounds = new Rectangle(220, 53, 585, 20), Anchor = wide };
			txtAccessFile = new TextBox { Bounds = new Rectangle(220, 81, 585, 20), Anchor = wide };
			txtCustom = new TextBox { Bounds = new Rectangle(220, 109, 585, 20), Anchor = wide };
			lblTable = new Label { Bounds = new Rectangle(12, 143, 200, 20) };
			cboTable = new ComboBox { Bounds = new Rectangle(220, 140, 585, 21), Anchor = wide };
			cboDSN.DropDown += DSNDropDown;
			cboTable.DropDown += TableDropDown;

			lblTitleTemplate = new TitleLabel(0, 176, 817) { Anchor = wide };
			lblTo = new Label { Bounds = new Rectangle(12, 203, 200, 20) };
			txtTo = new TextBox { Bounds = new Rectangle(220, 200, 585, 20), Anchor = wide };
			lblCC = new Label { Bounds = new Rectangle(12, 229, 200, 20) };
			txtCC = new TextBox { Bounds = new Rectangle(220, 226, 585, 20), Anchor = wide };
			lblSubject = new Label { Bounds = new Rectangle(12, 255, 200, 20) };
			txtSubject = new TextBox { Bounds = new Rectangle(220, 252, 585, 20), Anchor = wide };
			lblAttachment = new Label { Bounds = new Rectangle(12, 281, 200, 20) };
			txtAttachment = new TextBox { Bounds = new Rectangle(220, 278, 585, 20), Anchor = wide };
			lblBody = new Label { Bounds = new Rectangle(12, 307, 200, 20) };
			txtBody = new TextBox
			{
				Bounds = new Rectangle(220, 304, 585, 231), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true
			};
			foreach (Control edit in new Control[] { cboDSN, txtFileDSN, txtAccessFile, txtCustom, cboTable, txtTo, txtCC, txtSubject, txtAttachment, txtBody })
				edit.TextChanged += MarkDirtyHandler;

			Controls.Add(lblTitleDataSource);
			Controls.AddRange(rbConnection);
			Controls.AddRange(new Control[] { cboDSN, txtFileDSN, txtAccessFile, txtCustom, lblTable, cboTable, lblTitleTemplate,
				lblTo, txtTo, lblCC, txtCC, lblSubject, txtSubject, lblAttachment, txtAttachment, lblBody, txtBody });
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(817, 547);
			Name = "AutomailerForm";
			Text = "AutomailerForm";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
