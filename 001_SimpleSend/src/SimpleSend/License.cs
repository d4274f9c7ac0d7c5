/*
 * Configures a registration object with a license file under the shared application-data folder,
 * checks the registration, and shows the registration dialog when the license is invalid or Force
 * is set. The result is false when the license ends up negative or the dialog requests exit.
 */
using System;
using SimpleSend;
using SimpleRegister;

namespace SimpleSend
{
	public static class License
	{
		public static bool ShowRegister(bool Force)
		{
			bool mRtn = true;
			
			RegObject qReg = new RegObject();
		    qReg.FingerPrintOptionsCode = 65536 + 16384 + 512;
			string qDestFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Simple Software\" + System.Windows.Forms.Application.ProductName;
			qReg.MainLicenseFileName = qDestFolder + @"\sseng04.dll";
			qReg.MainLicenseFilePassword = "<license-file-password>";
			qReg.GlobalAuthorizationCodePassword = "<global-authorization-code-password>";
			qReg.ActiveProgram = RegObject.SimpleProgram.SimpleSend;
		    qReg.ProgramVersion = System.Windows.Forms.Application.ProductVersion;
			qReg.CheckRegistration();
			if ((Int32) qReg.CurrentLicense <= (int)RegObject.UtoCryptLicenseCode.Invalid || Force)
			{
				qReg.Show(ref Force);
			}
			// Read after the dialog, so registering there can change the outcome.
			if ((Int32) qReg.CurrentLicense < 0 || qReg.ExitAfterRegister == true)
			{
				mRtn = false;
			}
			return mRtn ;
		}
	}
}
