// Stand-in for the Windows mail client reached through Simple MAPI (MAPIMail), with the member
// that CEMail.SendEMailMAPI calls. This machine has no MAPI mail client, so sending refuses;
// mail goes out over SMTP instead (the options' UseMAPI off, or RegSettings.UseSMTP on).
using System;

public static class MAPIMail
{
    public static void EmailFies(string[] files, string sTo, string sSubject, string sBody, bool bShowDialog)
    {
        throw new PlatformNotSupportedException("No MAPI mail client is available on this machine; send by SMTP.");
    }
}
