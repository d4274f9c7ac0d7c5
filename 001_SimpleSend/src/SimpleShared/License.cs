/*
 * Loads the registration component from a DLL next to the executable through reflection,
 * configures it for this program, and checks the license. It shows the registration dialog when no
 * license above Unregistered is held, or when Force is set. The outcome is stored in the shared
 * IsFreeware flag, which stays true on any load or check failure. The method returns true only
 * when a license above Unregistered is present and ExitAfterRegister is not set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Simple.FileFunctions;
using SimpleRegister;
using SimpleShared.Utils;
using DebugLog = SimpleShared.Utils.DebugLog;


namespace SimpleShared
{
    public static class License
    {
        /// <summary>
        /// Starts as true, so any code that reads it before ShowRegister has run treats the program
        /// as unregistered.
        /// </summary>
        public static bool IsFreeware = true;

        public static bool ShowRegister(bool Force)
        {
            IRegObject objRegistration;
            try
            {
                // A missing or incompatible DLL ends up in the catch below, and the program falls
                // back to freeware instead of failing.
                objRegistration = (IRegObject)Assembly.LoadFrom(AppDomain.CurrentDomain.BaseDirectory + "SimpleRegister.Net.dll").CreateInstance("SimpleRegister.RegObject");
            }
            catch (Exception e)
            {
                DebugLog.AddToLog("Could not load the registration component: " + e.Message, DiagLevel.Warning);
                IsFreeware = true;
                return false;
            }

            try
            {
                objRegistration.FingerPrintOptionsCode = 16512;
                // The license file is kept in the writable application data folder for SimpleSend.
                objRegistration.MainLicenseFileName = Path.Combine(Folders.GetWritableAppDataPath("SimpleSend"), "sseng04.dll");
                objRegistration.MainLicenseFilePassword = "LICENSE_FILE_PASSWORD";
                objRegistration.GlobalAuthorizationCodePassword = "AUTHORIZATION_CODE_PASSWORD";
                objRegistration.ActiveProgram = SimpleProgram.SimpleSend;
                objRegistration.ProgramVersion = Application.ProductVersion;
                objRegistration.CheckRegistration();
                if (objRegistration.CurrentLicense <= LicenseInfo.LicenseType.Unregistered | Force == true)
                    objRegistration.Show(Force);
                // This is evaluated after Show, so a registration completed in the dialog counts.
                // A set ExitAfterRegister still leaves the freeware flag on.
                IsFreeware = objRegistration.CurrentLicense <= LicenseInfo.LicenseType.Unregistered || objRegistration.ExitAfterRegister == true;
                return IsFreeware == false;
            }
            catch (Exception RegEx)
            {
                DebugLog.AddToLog("Registration check failed: " + RegEx.Message, DiagLevel.Warning);
                IsFreeware = true;
                return false;
            }
            finally
            {
                objRegistration = null;
            }
        }
    }
}
