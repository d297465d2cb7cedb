/*
 * Declares the shell32 SHGetFileInfo import and the flag values used with it; callers pass
 * SHGFI_ICON, OR'd with a size flag, to get a path's icon handle in the SHFILEINFO structure.
 */
using SysDrawing = System.Drawing;
using System;
using System.Runtime.InteropServices;

namespace BTWUIExt
{
    class Win32
    {
        public const uint SHGFI_ICON = 0x100;     // get icon
        public const uint SHGFI_LARGEICON = 0x0;    // get large icon
        public const uint SHGFI_SMALLICON = 0x1;    // get small icon

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags);
    }
}
