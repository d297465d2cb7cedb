using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace wbtapiM
{
  /// <summary>
  /// File exchange: object push of files, and the device's folders for a file transfer. Each
  /// folder gets a number that stays the same for this instance; the root is 0xFFFFFFFF.
  /// </summary>
  public partial class BTWConfig
  {
    private const uint RootFolderID = 0xFFFFFFFF;
    private readonly List<string> m_ftpFolders = new List<string>();

    /// <summary>
    /// Pushes each file of the list ("a b.txt" "c.txt" : each path quoted, followed by a space).
    /// </summary>
    public void SendFileToDevice(string fileList)
    {
      foreach (Match file in Regex.Matches(fileList, "\"([^\"]*)\""))
      {
        bool pushed = m_stack.PushObject(file.Groups[1].Value);
        ODS(!pushed, "BTWConfig.SendFileToDevice " + file.Groups[1].Value + (pushed ? " sent" : " failed"));
      }
    }

    private string FtpFolder(uint folderID)
    {
      if (folderID == RootFolderID)
        return "";
      lock (m_ftpFolders)
        return folderID >= 1 && folderID <= m_ftpFolders.Count ? m_ftpFolders[(int)folderID - 1] : null;
    }

    private uint FtpFolderID(string path)
    {
      lock (m_ftpFolders)
      {
        int index = m_ftpFolders.IndexOf(path);
        if (index < 0)
        {
          m_ftpFolders.Add(path);
          index = m_ftpFolders.Count - 1;
        }
        return (uint)index + 1;
      }
    }

    /// <summary>
    /// Starts listing the sub-folders of a device folder; onRefresh follows on a worker thread.
    /// </summary>
    public BTW_CONFIG_RETCODE GetFolderEnumeration(uint folderID, _onFTPRefresh onRefresh, object userData)
    {
      ODS(false, "BTWConfig.GetFolderEnumeration " + folderID.ToString("X"));
      string folder = FtpFolder(folderID);
      if (folder == null)
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_INVALID_PARAM;
      if (!m_stack.Reachable)
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_CONNECTION_FAILED;
      m_stack.ListFolders(folder, names => RefreshCallback(folderID, folder, names, onRefresh, userData));
      return BTW_CONFIG_RETCODE.BTW_CONFIG_SUCCESS;
    }

    private void RefreshCallback(uint folderID, string folder, string[] names, _onFTPRefresh onRefresh, object userData)
    {
      ArrayList folderIDs = new ArrayList(), folderNames = new ArrayList();
      foreach (string name in names)
      {
        folderIDs.Add(FtpFolderID(System.IO.Path.Combine(folder, name)));
        folderNames.Add(name);
      }
      onRefresh(m_bdAddr, folderID, folderIDs, folderNames, userData);
    }

    /// <summary>
    /// Starts putting the files into a device folder; onDone follows with 0 or the error.
    /// </summary>
    public void SendFilesToDestination(uint folderID, ArrayList files, _onFTPSendCompletion onDone, object userData)
    {
      ODS(false, "BTWConfig.SendFilesToDestination " + folderID.ToString("X") + ", " + files.Count + " files");
      string folder = FtpFolder(folderID);
      if (folder == null)
      {
        FTPSendCompleteCallback(CWBtAPI.FTP_FILE_NOT_FOUND, onDone, userData);
        return;
      }
      m_stack.PutFiles(folder, (string[])files.ToArray(typeof(string)), error => FTPSendCompleteCallback(error, onDone, userData));
    }

    private void FTPSendCompleteCallback(int lError, _onFTPSendCompletion onDone, object userData)
    {
      ODS(lError != 0, "BTWConfig.FTPSendCompleteCallback " + lError);
      onDone(m_bdAddr, lError, userData);
    }
  }
}
