using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SimpleShared.Utils.Shell
{
    // some of the structs, constants and most of the DllImport declarations
    // were converted from their equivlents in pinvoke,net

    public class ShellIcons
    {
        #region Windows API DLL Imports

        /// <summary>
        /// Two overloads: one takes a path string, the other a PIDL. The PIDL form is only
        /// meaningful with SHGFI_PIDL set in the flags.
        /// </summary>
        [DllImport ("shell32.dll")] 
        private static extern IntPtr SHGetFileInfo (string pszPath, uint dwFileAttribs, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);
        [DllImport ("shell32.dll")] 
        private static extern IntPtr SHGetFileInfo (IntPtr pidl, uint dwFileAttribs, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        /// <summary>
        /// The PIDL returned here is allocated by the shell, and the caller releases it with
        /// Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport ("shell32.dll")] 
        private static extern int SHParseDisplayName ([MarshalAs (UnmanagedType.LPWStr)] string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

        /// <summary>
        /// The same ownership rule applies to the PIDL from this call.
        /// </summary>
        [DllImport ("shell32.dll")] 
        private static extern int SHGetSpecialFolderLocation (IntPtr hwndOwner, int nFolder, out IntPtr pidl);

        [DllImport ("user32.dll")] 
        private static extern int SendMessage(IntPtr pWnd, uint uMsg, uint wParam, IntPtr lParam);

        /// <summary>
        /// Fills the two arrays with icon handles. Each array must hold at least nIcons entries.
        /// </summary>
        [DllImport("Shell32.dll", CharSet=CharSet.Auto)]
        private static extern UInt32 ExtractIconEx(String lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, UInt32 nIcons);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #endregion // Windows API DLL Imports

        #region Windows API Structures/Enumerations

        // contains information about a file object
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// The fixed sizes 260 and 80 match the inline character arrays of the native struct
            /// under the default ANSI marshaling of these imports. Marshal.SizeOf, passed as
            /// cbFileInfo, depends on them.
            /// </summary>
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst=260)]
            public string szDisplayName;
            [MarshalAs (UnmanagedType.ByValTStr, SizeConst=80)]
            public string szTypeName;
        };

        // options to retrieve using SHGetFileInfo
        [Flags]
        private enum SHGFI : int
        {
            SHGFI_ICON = 0x000000100,          // get icon
            SHGFI_DISPLAYNAME = 0x000000200,   // get display name
            SHGFI_TYPENAME = 0x000000400,      // get type name
            SHGFI_ATTRIBUTES = 0x000000800,    // get attributes
            SHGFI_ICONLOCATION = 0x000001000,  // get icon location
            SHGFI_EXETYPE = 0x000002000,       // return exe type
            SHGFI_SYSICONINDEX = 0x000004000,  // get system icon index
            SHGFI_LINKOVERLAY = 0x000008000,   // put a link overlay on icon
            SHGFI_SELECTED = 0x000010000,      // show icon in selected state
            SHGFI_ATTR_SPECIFIED = 0x000020000,// get only specified attributes
            /// <summary>
            /// This value is zero and adds no bit, so a large icon simply means SHGFI_SMALLICON is
            /// absent.
            /// </summary>
            SHGFI_LARGEICON = 0x000000000,     // get large icon
            SHGFI_SMALLICON = 0x000000001,     // get small icon
            SHGFI_OPENICON = 0x000000002,      // get open icon
            SHGFI_SHELLICONSIZE = 0x000000004, // get shell size icon
            SHGFI_PIDL = 0x000000008,          // pszPath is a pidl
            SHGFI_USEFILEATTRIBUTES = 0x000000010,  // use passed dwFileAttribute
            SHGFI_ADDOVERLAYS = 0x000000020,         // apply the appropriate overlays
            SHGFI_OVERLAYINDEX = 0x000000040         // Get the index of the overlay
        };

        #endregion // Windows API Structures/Enumerations

        #region Constants

        // used to set image lists for listview and treeview controls
        private const uint TVM_SETIMAGELIST = 0x1100 + 9;
        private const uint TVSIL_NORMAL = 0;
        private const uint LVM_SETIMAGELIST = 0x1000 + 3;
        private const uint LVSIL_NORMAL = 0;
        private const uint LVSIL_SMALL = 1;
        private const uint LVSIL_STATE = 2;

        /// <summary>
        /// Only consulted by the shell when SHGFI_USEFILEATTRIBUTES is set, as in
        /// GetSystemImageList.
        /// </summary>
        private const int FILE_ATTRIBUTE_NORMAL = 128;

        #endregion // Constants

        /// <summary>
        /// Attaches the small system image list to the specified tree view.
        /// </summary>
        /// <param name="tree"></param>
        public static void AttachSystemImageList(TreeView tree)
        {
            IntPtr hImgSmall;    //the handle to the system image list
            // The system image list belongs to the shell. The tree only borrows the handle, so
            // node image indices are system icon indices.
            hImgSmall = GetSystemImageList(IconSize.Small);

            // The reply is the tree's previous image list, not an error code.
            SendMessage(tree.Handle, TVM_SETIMAGELIST,
                        TVSIL_NORMAL, hImgSmall);
        }

        /// <summary>
        /// Returns the system image list index of the icon for the specified path.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="iconSize"></param>
        /// <param name="selected">If true, returns index of the open icon</param>
        /// <returns></returns>
        public static int GetIconIndex(string path, IconSize iconSize, bool selected)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint cbFileInfo = (uint)Marshal.SizeOf (shfi); 
            SHGFI options = SHGFI.SHGFI_SYSICONINDEX | 
                            (iconSize == IconSize.Large ? SHGFI.SHGFI_LARGEICON : SHGFI.SHGFI_SMALLICON);

            if (selected)
                options |= SHGFI.SHGFI_OPENICON;
            
            // With SHGFI_SYSICONINDEX the return value is the image list handle, or zero on
            // failure. On zero the path is parsed into a PIDL, which also covers shell names that
            // are not plain file paths.
            if (SHGetFileInfo(path, 0, out shfi, cbFileInfo, options).Equals(IntPtr.Zero))
            {
                //GET FILE INFO FOR SPECIFIC PIDL
                IntPtr pidl ; 
                uint psfgaoOut ; 
                SHParseDisplayName (path, IntPtr.Zero, out pidl, 0, out psfgaoOut);

                // The returned HRESULT is ignored. A zero PIDL is what signals failure.
                if (pidl.Equals(IntPtr.Zero))
                    throw new Exception("Unable to get PIDL for specified path.");

                options |= SHGFI.SHGFI_PIDL;
                //to indicate that pszPath is the pidl of the item. the iIcon member
                //of SHFILEINFO retrieves the index of the icon in the image list.
                SHGetFileInfo (pidl, 0, out shfi, cbFileInfo, options);
                Marshal.FreeCoTaskMem (pidl); //free the pidl allocated by SHParseDisplayName
            } 

            return shfi.iIcon;
        }

        /// <summary>
        /// Returns the index of the selected or unselected special-folders icon.
        /// </summary>
        /// <param name="specialFolder"></param>
        /// <param name="iconSize"></param>
        /// <param name="selected"></param>
        /// <returns></returns>
        public static int GetIconIndex(ShellFolder specialFolder, IconSize iconSize, bool selected)
        {
            IntPtr pidl ; 
            // The ShellFolder value is cast to int and passed as nFolder.
            SHGetSpecialFolderLocation (IntPtr.Zero, (int)specialFolder, out pidl);
            
            if (pidl.Equals (IntPtr.Zero))
                throw new Exception("Unable to get PIDL for specified special folder.");
            
            SHFILEINFO shfi = new SHFILEINFO();
            SHGFI options = SHGFI.SHGFI_PIDL | SHGFI.SHGFI_SYSICONINDEX |   //so pszPath is interpreted as a PCIDLIST
                            (iconSize == IconSize.Large ? SHGFI.SHGFI_LARGEICON : SHGFI.SHGFI_SMALLICON);
            
            if (selected)
                options |= SHGFI.SHGFI_OPENICON;

            // Uses the PIDL overload, which matches SHGFI_PIDL set in the options above.
            SHGetFileInfo(pidl, 0, out shfi, (uint) Marshal.SizeOf(shfi), options); 
            Marshal.FreeCoTaskMem(pidl); //free the pidl allocated by SHGetSpecialFolderLocation

            return shfi.iIcon;
        }

        /// <summary>
        /// Returns the icon for the specified path.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="size"></param>
        /// <param name="selected"></param>
        /// <returns></returns>
        public static Icon GetIcon(string path, IconSize size, bool selected)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            uint cbFileInfo = (uint) Marshal.SizeOf(shfi); 
            SHGFI options = SHGFI.SHGFI_ICON | 
                            (size == IconSize.Large ? SHGFI.SHGFI_LARGEICON : SHGFI.SHGFI_SMALLICON);
            
            if (selected)
                options |= SHGFI.SHGFI_OPENICON;
            
            // The return value is ignored here. A zero hIcon is what triggers the PIDL fallback.
            SHGetFileInfo(path, FILE_ATTRIBUTE_NORMAL, out shfi, cbFileInfo, options);

            if (shfi.hIcon.Equals(IntPtr.Zero))
            {
                //get file info for specific pidl  
                IntPtr pidl; 
                uint psfgaoOut; 
                SHParseDisplayName (path, IntPtr.Zero, out pidl, 0, out psfgaoOut);

                if (pidl.Equals (IntPtr.Zero))
                    throw new Exception ("Unable to get PIDL for specified path.");

                options |= SHGFI.SHGFI_PIDL;
                //to indicate that pszPath is the pidl of the item. the iIcon member
                //of SHFILEINFO retrieves the index of the icon in the image list.
                SHGetFileInfo (pidl, FILE_ATTRIBUTE_NORMAL, out shfi, cbFileInfo, options); 
                Marshal.FreeCoTaskMem (pidl); //free the pidl allocated by SHParseDisplayName
            } 

            // The handle from SHGFI_ICON is owned by the caller. Icon.FromHandle wraps it without
            // taking ownership, so a copy is returned and the handle destroyed.
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
            DestroyIcon(shfi.hIcon);
            return icon;
        }
        
        /// <summary>
        /// Returns the icon for the Desktop (folder) (16x16)
        /// </summary>
        /// <returns></returns>
        public static Icon GetDesktopIcon()
        {
            return GetShellIcon(34);
        }
        
        /// <summary>
        /// Gets the default directory icon (16x16)
        /// </summary>
        /// <returns></returns>
        public static Icon GetDirectoryIcon()
        {
            return GetShellIcon(3);
        }
        
        /// <summary>
        /// Gets the "Selected" directory icon (16x16)
        /// </summary>
        /// <returns></returns>
        public static Icon GetDirectorySelectedIcon()
        {
            return GetShellIcon(4);
        }
        
        /// <summary>
        /// Generic SHELL32.DLL icon grabber, pass the specific index of the icon.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Icon GetShellIcon(int index)
        {
            IntPtr [] hSmallIcon = new IntPtr[1];
            IntPtr [] hLargeIcon = new IntPtr[1];
            // Extracts one icon at the given index from shell32.dll in the system directory. A
            // copy of the small (16x16) one is returned, and both extracted handles destroyed.
            ExtractIconEx(Environment.SystemDirectory + @"\shell32.dll", index, hLargeIcon, hSmallIcon, 1);
            Icon icon = (Icon)Icon.FromHandle(hSmallIcon[0]).Clone();
            DestroyIcon(hSmallIcon[0]);
            DestroyIcon(hLargeIcon[0]);
            return icon;
        }

        #region Private Methods

        /// <summary>
        /// retrieves the entire system image list. therefore, extracting
        /// a bitmap from the list based on icon index will virtually guarantee
        /// that you will always have an updated bitmap for windows version
        /// independancy
        /// </summary>
        /// <param name="iconSize"></param>
        /// <returns></returns>
        private static IntPtr GetSystemImageList(IconSize iconSize)
        {
            IntPtr ret;
            SHFILEINFO shfi = new SHFILEINFO();

            // SHGFI_USEFILEATTRIBUTES makes the shell work from the extension and attributes
            // alone, so ".txt" need not exist on disk. The image list handle returned is the same
            // for any file type.
            SHGFI options = SHGFI.SHGFI_USEFILEATTRIBUTES |
                            (iconSize == IconSize.Large ? SHGFI.SHGFI_SYSICONINDEX :
                            SHGFI.SHGFI_SYSICONINDEX | SHGFI.SHGFI_SMALLICON);
            
            ret = SHGetFileInfo(".txt", FILE_ATTRIBUTE_NORMAL,
                                out shfi,
                                (uint) Marshal.SizeOf(shfi),
                                options );
            if (ret.Equals(IntPtr.Zero))
                throw new Exception ("Unable to get system image list.");
            else
                return ret;
        }

        #endregion // Private Methods
    }
}
