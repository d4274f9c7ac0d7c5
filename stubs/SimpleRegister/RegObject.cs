// Stand-in for the licence component SimpleRegister.Net.dll (not available), with the members
// that SimpleShared.License calls. It always refuses: the copy stays unregistered, Show opens
// nothing and ExitAfterRegister stays false, so the program goes on as freeware.
namespace SimpleRegister
{
    public enum SimpleProgram { SimpleSend }

    public static class LicenseInfo
    {
        public enum LicenseType { Unregistered, Registered }
    }

    public interface IRegObject
    {
        int FingerPrintOptionsCode { get; set; }
        string MainLicenseFileName { get; set; }
        string MainLicenseFilePassword { get; set; }
        string GlobalAuthorizationCodePassword { get; set; }
        SimpleProgram ActiveProgram { get; set; }
        string ProgramVersion { get; set; }
        LicenseInfo.LicenseType CurrentLicense { get; }
        bool ExitAfterRegister { get; }
        void CheckRegistration();
        void Show(bool bForce);
    }

    public class RegObject : IRegObject
    {
        public int FingerPrintOptionsCode { get; set; }
        public string MainLicenseFileName { get; set; }
        public string MainLicenseFilePassword { get; set; }
        public string GlobalAuthorizationCodePassword { get; set; }
        public SimpleProgram ActiveProgram { get; set; }
        public string ProgramVersion { get; set; }

        public LicenseInfo.LicenseType CurrentLicense
        {
            get { return LicenseInfo.LicenseType.Unregistered; }
        }

        public bool ExitAfterRegister
        {
            get { return false; }
        }

        public void CheckRegistration()
        {
        }

        public void Show(bool bForce)
        {
        }
    }
}
