/*
 * Holds one chosen path together with its icon for display in a bound list. fileList is an
 * observable collection of these entries, so a list control bound to it updates whenever addFile
 * or a removal changes it.
 */
using System;
using System.Collections.ObjectModel;
using SysDrawing = System.Drawing;
using System.Windows;

namespace BTWUIExt
{
    public class fileDetail
    {
        SysDrawing.Icon _fileIcon;
        public string _strPath;

        public fileDetail(string strPath, SysDrawing.Icon fileIcon)
        {
            _strPath = strPath;
            _fileIcon = fileIcon;
        }

        public string displayName
        {
            get
            {
                // Takes the text after the last backslash: C:\Docs\a.txt gives a.txt, and a path
                // without any backslash is returned whole.
                String[] slash = new String[] { "\\" };
                String[] folders = _strPath.Split(slash, StringSplitOptions.None);
                return folders[folders.Length - 1];
            }
        }

        public string Path
        {
            get
            {
                return _strPath;
            }
        }

        public SysDrawing.Icon fileIcon
        {
            get
            {
                return this._fileIcon;
            }
        }

    }

    public class fileList : ObservableCollection<fileDetail>
    {
        public fileList()
        {

        }

        public void addFile(string strPath, SysDrawing.Icon iconFile)
        {
            fileDetail newFile = new fileDetail(strPath, iconFile);
            this.Add(newFile);
        }
    }
}
