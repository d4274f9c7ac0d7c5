namespace SimpleShared.Utils.Shell
{
    public enum IconSize
    {
        Small,
        Large
    }

    /// <summary>
    /// Values are Windows CSIDL folder identifiers; each number must stay exactly as the shell
    /// expects.
    /// </summary>
    public enum ShellFolder
    {
        /// <summary>
        /// Desktop is a virtual folder with no file system path; DesktopDirectory gives the
        /// physical folder.
        /// </summary>
        Desktop             = 0x00,                 // Windows Desktop [virtual]
        DesktopDirectory    = 0x10,                 // File System Desktop
        MyComputer          = 0x11,                 // [Controls]
        MyDocuments         = 0x05,                 // User
        MyPictures          = 0x27,                 // User Pictures
        History             = 0x22,                 // Internet 
        Favorites           = 0x06,                 // User
        Fonts               = 0x14,                 // \Windows\Fonts
        ControlPanel        = 0x03,                 // [Controls]
        TemporaryInternetFiles = 0x20,              // Internet 
        MyNetworkPlaces     = 0x13,                 // [Network virtual folder]
        NetworkNeighborhood = 0x12,                 // Will also give you "Microsoft Windows Network" folder
        ProgramFiles        = 0x26,                 // C:\Program Files
        RecentFiles         = 0x08,                 // User
        StartMenu           = 0x0B,                 // User
        Windows             = 0x24,                 // GetWindowsDirectory
        Printers            = 0x04,                 // \Windows\System32\Printers
        RecycleBin          = 0x0A,                 // \RECYCLED
        Cookies             = 0x21,                 // User
        ApplicationData     = 0x1A,                 // User (Application Data)
        SendTo              = 0x09,                 // User
        StartUp             = 0x07                  // User Start menu startup item
    }
}
