using System;
using System.Runtime.InteropServices;

namespace BTWUIExt
{
    /// <summary>
    /// How the send-files wizard ended.
    /// </summary>
    public enum ftpWizardResult
    {
        Finished,
        Canceled,
    }

    public delegate void ftpWizardReturnEventHandler(object sender, ftpWizardReturnEventArgs e);

    /// <summary>
    /// The shell's file information, in the Ansi layout that Win32.SHGetFileInfo is declared with.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    /// <summary>
    /// The source of dropped PIM data; BTWConfig.SavePIMObjectsToFiles takes its value.
    /// </summary>
    public enum dragDSFormat
    {
        dsUnknown,
        dsOutlook,
        dsOutlookX,
        dsNotes,
        dsWAB,
    }

    /// <summary>
    /// The kinds of PC folder a sync can use, in the order of syncWindow's message classes.
    /// </summary>
    public enum folderType
    {
        olNote,
        olCalendar,
        olContact,
        olTasks,
        olJournal,
        olStickyNote,
    }

    /// <summary>
    /// Sync setting of a data type: off, or on (the value the sync session writes as enabled).
    /// </summary>
    public enum SYNC_VALUE
    {
        NONE = 0,
        BIZCARDS = 2,
    }
}
