// Stand-in for the stack's object push and file transfer: pushed files land in the device's inbox
// folder; the folders a file transfer browses and fills are those under its files folder. Folder
// listings and puts answer on a worker thread, as the stack's do.
using System;
using System.IO;
using System.Threading;

public partial class CWBtAPI
{
    public const int FTP_OK = 0, FTP_FILE_NOT_FOUND = 2, FTP_NOT_CONNECTED = 0x4C7;

    private string FilesFolder(string relative)
    {
        return Path.Combine(Path.Combine(Storage, "files"), relative);
    }

    /// <summary>
    /// Object push of one file into the device's inbox; false when the device or file is missing.
    /// </summary>
    public bool PushObject(string file)
    {
        if (!Reachable || !File.Exists(file))
            return false;
        string inbox = Path.Combine(Storage, "inbox");
        Directory.CreateDirectory(inbox);
        File.Copy(file, Path.Combine(inbox, Path.GetFileName(file)), true);
        return true;
    }

    /// <summary>
    /// Lists the sub-folders of a folder under files (relative path, "" for the root), in name
    /// order, and hands them to done on a worker thread.
    /// </summary>
    public void ListFolders(string relative, Action<string[]> done)
    {
        ThreadPool.QueueUserWorkItem(delegate
        {
            string folder = FilesFolder(relative);
            string[] names = Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0];
            for (int i = 0; i < names.Length; i++)
                names[i] = Path.GetFileName(names[i]);
            Array.Sort(names, StringComparer.Ordinal);
            done(names);
        });
    }

    /// <summary>
    /// Puts the files into a folder under files on a worker thread, then calls done with FTP_OK or
    /// the first error (a missing file, or no device); the files before an error are put.
    /// </summary>
    public void PutFiles(string relative, string[] files, Action<int> done)
    {
        ThreadPool.QueueUserWorkItem(delegate
        {
            int error = Reachable ? FTP_OK : FTP_NOT_CONNECTED;
            string folder = FilesFolder(relative);
            foreach (string file in files)
            {
                if (error != FTP_OK)
                    break;
                if (!File.Exists(file))
                    error = FTP_FILE_NOT_FOUND;
                else
                {
                    Directory.CreateDirectory(folder);
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
                }
            }
            done(error);
        });
    }
}
