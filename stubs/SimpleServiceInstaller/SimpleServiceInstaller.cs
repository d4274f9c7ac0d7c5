// Stand-in for the Windows service manager (SimpleServiceInstaller), with the members that
// ServiceOptionsForm calls. The service manager is a Windows host service: this machine has none,
// so installing refuses and uninstalling reports that nothing was removed.
using System;

public class SimpleServiceInstaller
{
    public void InstallService(string sExePath, string sServiceName, string sDisplayName)
    {
        throw new PlatformNotSupportedException("The Windows service manager is not available on this machine.");
    }

    public bool UnInstallService(string sServiceName)
    {
        return false;
    }
}
