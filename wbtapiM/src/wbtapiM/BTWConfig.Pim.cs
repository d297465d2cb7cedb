/*
 * Implements BTWConfig's PIM side: per-type registry settings, a background sync session, file
 * backup and restore of device stores, and vObject parsing through callbacks. Four PimType
 * instances describe contacts, calendar, notes and email, always in that order. Each holds the
 * store name, extension, codes and registry value names, plus parallel ArrayLists of PC stores.
 * ReadPIMSyncSettings must run before StartPIMSync or WritePIMSyncSettings, which read those lists
 * by index. Sync and backup both store callbacks and user data in fields, then report through
 * small wrappers that check for null and, for sync, a volatile abort flag.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace wbtapiM
{
  /// <summary>
  /// Contacts, calendar, notes and e-mail: parse, back up, restore and synchronize. The device's
  /// stores are pb, cal, notes and email; a backup set is &lt;backup root&gt;\&lt;device name&gt;_yyyyMMdd_HHmm
  /// with a sub-folder per store. PC stores a sync can use are listed under
  /// PIMStores\&lt;Contacts|Calendar|Email|Notes&gt;\&lt;id&gt; (Name, Path, Folder, FolderPath,
  /// FolderSelectionAllowed); the device's choices are under its key's PIMSync.
  /// </summary>
  public partial class BTWConfig
  {
    // The user aborted / no radio / timeout, as the sync callbacks report them.
    private const int SYNC_USER_ABORTED = unchecked((int)0x81000173);
    private const int SYNC_NO_RADIO = unchecked((int)0x81000169);
    private const int SYNC_TIMEOUT = unchecked((int)0x81000171);

    /// <summary>
    /// One data type: its class code, the device store, the backup file extension, the sync data
    /// type code and the names of its store list and settings.
    /// </summary>
    private class PimType
    {
      /// <summary>
      /// The object type code passed to the backup status and object callbacks.
      /// </summary>
      public uint Class;
      /// <summary>
      /// Store names both the device store and the backup sub-folder; StoreList is the key under
      /// PIMStores; Accept and Pim are value names under the device's PIMSync key.
      /// </summary>
      public string Store, Extension, StoreList, Accept, Pim;
      /// <summary>
      /// Sent as the data type to the sync progress and object callbacks: 0 contacts, 1 calendar, 2
      /// notes, 3 email.
      /// </summary>
      public int SyncType;
      /// <summary>
      /// Parallel lists: entry i of each describes the same PC store, in ascending numeric id
      /// order, so anything that adds or removes entries must keep them equal in length.
      /// </summary>
      public ArrayList Names = new ArrayList(), IDs = new ArrayList(), Folders = new ArrayList(), FolderPaths = new ArrayList(), SelectionAllowed = new ArrayList(), Paths = new ArrayList();
      /// <summary>
      /// A nonzero AcceptValue lets the type sync; PimValue is the id of the chosen PC store,
      /// looked up in IDs.
      /// </summary>
      public uint AcceptValue, PimValue;
    }

    private readonly PimType m_contacts = new PimType { Class = BTW_CLASS_CONTACT, Store = "pb", Extension = ".vcf", SyncType = 0, StoreList = "Contacts", Accept = "AcceptBizCards", Pim = "BizCardPim" };
    private readonly PimType m_calendar = new PimType { Class = BTW_CLASS_EVENT, Store = "cal", Extension = ".vcs", SyncType = 1, StoreList = "Calendar", Accept = "AcceptCalendarItems", Pim = "CalendarPim" };
    private readonly PimType m_notes = new PimType { Class = BTW_CLASS_NOTE, Store = "notes", Extension = ".vnt", SyncType = 2, StoreList = "Notes", Accept = "AcceptNotes", Pim = "NotesPim" };
    private readonly PimType m_email = new PimType { Class = BTW_CLASS_EMAIL, Store = "email", Extension = ".eml", SyncType = 3, StoreList = "Email", Accept = "AcceptEmailMessages", Pim = "EmailMessagesPim" };

    /// <summary>
    /// A new array on every read, always in contacts, calendar, notes, email order; BackupDevice's
    /// flag array depends on that order.
    /// </summary>
    private PimType[] PimTypes
    {
      get { return new[] { m_contacts, m_calendar, m_notes, m_email }; }
    }

    /// <summary>
    /// These return the type's own lists, not copies, so a caller that adds or clears entries
    /// changes what sync and WritePIMSyncSettings use.
    /// </summary>
    public ArrayList m_PhoneStorePIMs { get { return m_contacts.Names; } }
    public ArrayList m_PhoneStorePIMIDs { get { return m_contacts.IDs; } }
    public ArrayList m_PhoneStoreFolders { get { return m_contacts.Folders; } }
    public ArrayList m_PhoneStoreFolderPaths { get { return m_contacts.FolderPaths; } }
    public ArrayList m_PhoneFolderSelectionAllowed { get { return m_contacts.SelectionAllowed; } }
    public ArrayList m_CalendarStorePIMs { get { return m_calendar.Names; } }
    public ArrayList m_CalendarStorePIMIDs { get { return m_calendar.IDs; } }
    public ArrayList m_CalendarStoreFolders { get { return m_calendar.Folders; } }
    public ArrayList m_CalendarStoreFolderPaths { get { return m_calendar.FolderPaths; } }
    public ArrayList m_CalendarFolderSelectionAllowed { get { return m_calendar.SelectionAllowed; } }
    public ArrayList m_MessageStorePIMs { get { return m_email.Names; } }
    public ArrayList m_MessageStorePIMIDs { get { return m_email.IDs; } }
    public ArrayList m_MessageStoreFolders { get { return m_email.Folders; } }
    public ArrayList m_MessageStoreFolderPaths { get { return m_email.FolderPaths; } }
    public ArrayList m_MessageFolderSelectionAllowed { get { return m_email.SelectionAllowed; } }
    public ArrayList m_NotesStorePIMs { get { return m_notes.Names; } }
    public ArrayList m_NotesStorePIMIDs { get { return m_notes.IDs; } }
    public ArrayList m_NotesStoreFolders { get { return m_notes.Folders; } }
    public ArrayList m_NotesStoreFolderPaths { get { return m_notes.FolderPaths; } }
    public ArrayList m_NotesFolderSelectionAllowed { get { return m_notes.SelectionAllowed; } }

    #region PIM sync settings

    /// <summary>
    /// Loads the accept flags and chosen stores of this device and the PC stores of each type.
    /// </summary>
    public void ReadPIMSyncSettings()
    {
      foreach (PimType type in PimTypes)
      {
        // Cleared first so that reading twice does not append duplicates.
        foreach (ArrayList list in new[] { type.Names, type.IDs, type.Folders, type.FolderPaths, type.SelectionAllowed, type.Paths })
          list.Clear();
        // A missing value reads as 0, which leaves the type off and no store chosen.
        type.AcceptValue = Convert.ToUInt32(ReadSetting(DeviceSubKey("PIMSync"), type.Accept, 0));
        type.PimValue = Convert.ToUInt32(ReadSetting(DeviceSubKey("PIMSync"), type.Pim, 0));
        using (RegistryKey stores = Registry.CurrentUser.OpenSubKey(RootKey + "\\PIMStores\\" + type.StoreList))
        {
          // With no store key for this type its lists stay empty, and the loop moves on to the
          // next type.
          if (stores == null)
            continue;
          string[] ids = stores.GetSubKeyNames();
          // Ids sort as numbers, so "10" follows "9" rather than "1"; a subkey name that is not an
          // unsigned number makes uint.Parse throw here.
          Array.Sort(ids, (a, b) => uint.Parse(a).CompareTo(uint.Parse(b)));
          foreach (string id in ids)
          {
            using (RegistryKey store = stores.OpenSubKey(id))
            {
              // A store without a Name value is shown by its id.
              type.Names.Add((string)store.GetValue("Name", id));
              type.IDs.Add(uint.Parse(id));
              type.Folders.Add((string)store.GetValue("Folder", ""));
              type.FolderPaths.Add((string)store.GetValue("FolderPath", ""));
              // Any nonzero FolderSelectionAllowed value counts as true.
              type.SelectionAllowed.Add(Convert.ToInt32(store.GetValue("FolderSelectionAllowed", 0)) != 0);
              type.Paths.Add((string)store.GetValue("Path", ""));
            }
          }
        }
      }
    }

    /// <summary>
    /// Stores the accept flags, the chosen stores and each store's chosen folder.
    /// </summary>
    public void WritePIMSyncSettings()
    {
      foreach (PimType type in PimTypes)
      {
        WriteSetting(DeviceSubKey("PIMSync"), type.Accept, (int)type.AcceptValue);
        WriteSetting(DeviceSubKey("PIMSync"), type.Pim, (int)type.PimValue);
        // Only Folder and FolderPath are written back; Name, Path and FolderSelectionAllowed keep
        // whatever the registry held.
        for (int i = 0; i < type.IDs.Count; i++)
        {
          string store = "PIMStores\\" + type.StoreList + "\\" + type.IDs[i];
          // A null entry is written as an empty string.
          WriteSetting(store, "Folder", (string)type.Folders[i] ?? "");
          WriteSetting(store, "FolderPath", (string)type.FolderPaths[i] ?? "");
        }
      }
    }

    private string DeviceSubKey(string name)
    {
      // m_deviceKey must begin with RootKey plus one separator; what follows is returned with the
      // name appended, e.g. RootKey + "\A" gives "A\PIMSync".
      return m_deviceKey.Substring(RootKey.Length + 1) + "\\" + name;
    }

    public uint GetAcceptBizCards() { return m_contacts.AcceptValue; }
    public uint GetAcceptCalendarItems() { return m_calendar.AcceptValue; }
    public uint GetAcceptEmailMessages() { return m_email.AcceptValue; }
    public uint GetAcceptNotes() { return m_notes.AcceptValue; }
    public void SetAcceptBizCards(uint value) { m_contacts.AcceptValue = value; }
    public void SetAcceptCalendarItems(uint value) { m_calendar.AcceptValue = value; }
    public void SetAcceptEmailMessages(uint value) { m_email.AcceptValue = value; }
    public void SetAcceptNotes(uint value) { m_notes.AcceptValue = value; }
    public uint GetBizCardPim() { return m_contacts.PimValue; }
    public uint GetCalendarPim() { return m_calendar.PimValue; }
    public uint GetEmailMessagesPim() { return m_email.PimValue; }
    public uint GetNotesPim() { return m_notes.PimValue; }
    public void SetBizCardPim(uint id) { m_contacts.PimValue = id; }
    public void SetCalendarPim(uint id) { m_calendar.PimValue = id; }
    public void SetEmailMessagesPim(uint id) { m_email.PimValue = id; }
    public void SetNotesPim(uint id) { m_notes.PimValue = id; }

    #endregion

    #region Sync session

    private _onSyncAbort m_onSyncAbort;
    private _onSyncProgress m_onSyncProgress;
    private _onSyncSynchronize m_onSyncSynchronize;
    private _onSyncObject m_onSyncObject;
    private object m_syncAbortUserData, m_syncProgressUserData, m_syncSynchronizeUserData, m_syncObjectUserData;
    /// <summary>
    /// Volatile because the worker thread reads these while AbortPIMSync writes them from the
    /// caller's thread.
    /// </summary>
    private volatile bool m_syncRunning, m_syncAborted;

    /// <summary>
    /// The current userData value is stored and passed back with every callback; the ref argument
    /// is never written.
    /// </summary>
    public void SetOnSyncAbortCallback(_onSyncAbort cb, ref object userData) { m_onSyncAbort = cb; m_syncAbortUserData = userData; }
    public void SetOnSyncProgressCallback(_onSyncProgress cb, ref object userData) { m_onSyncProgress = cb; m_syncProgressUserData = userData; }
    public void SetOnSyncSynchronizeCallback(_onSyncSynchronize cb, ref object userData) { m_onSyncSynchronize = cb; m_syncSynchronizeUserData = userData; }
    public void SetOnSyncObjectCallback(_onSyncObject cb, ref object userData) { m_onSyncObject = cb; m_syncObjectUserData = userData; }

    /// <summary>
    /// Starts a session on a worker thread: each accepted type is merged with the folder of its
    /// chosen PC store, then the synchronize callback reports the result.
    /// </summary>
    public void StartPIMSync()
    {
      ODS(false, "+BTWConfig.StartPIMSync");
      // Both flags are set before the thread starts, so an AbortPIMSync made right after this call
      // is honoured.
      m_syncAborted = false;
      m_syncRunning = true;
      Thread session = new Thread(SyncSession);
      // A background thread does not keep the process alive if a session is still running at exit.
      session.IsBackground = true;
      session.Start();
    }

    private void SyncSession()
    {
      int result = 0;
      // No radio or an unreachable stack sets the result but does not return: the loop skips every
      // type and that result is then reported.
      if (!CWBtAPI.RadioEnabled)
        result = SYNC_NO_RADIO;
      else if (!m_stack.Reachable)
        result = SYNC_TIMEOUT;
      foreach (PimType type in PimTypes)
      {
        // IndexOf compares the boxed uint with the stored ids, so PimValue must equal an id read
        // from the registry; 0 or an unknown id gives -1 and the type is skipped.
        int index = type.IDs.IndexOf(type.PimValue);
        if (result != 0 || m_syncAborted || type.AcceptValue == 0 || index < 0)
          continue;
        string folder = (string)type.Paths[index];
        string chosen = (string)type.FolderPaths[index];
        if (!string.IsNullOrEmpty(chosen))
          folder = Path.Combine(folder, chosen.TrimStart('\\'));
        // The lambda captures the foreach variable, which is fresh on each iteration, so each
        // object reports its own type's SyncType.
        int copied = m_stack.Synchronize(type.Store, folder, delegate (int current, int total, string name, int action)
        {
          OnSyncObjectCallback(type.SyncType, action, name);
          OnSyncProgressCallback(type.SyncType, current, total, 0);
        }, () => m_syncAborted);
        // A type with nothing copied still gets one 0-of-0 progress report, unless the session was
        // aborted.
        if (copied == 0 && !m_syncAborted)
          OnSyncProgressCallback(type.SyncType, 0, 0, 0);
      }
      // After an abort the synchronize callback is not sent; AbortPIMSync has already cleared
      // m_syncRunning and sent the abort callback.
      if (!m_syncAborted)
      {
        m_syncRunning = false;
        OnSyncSynchronizeCallback(result);
      }
    }

    /// <summary>
    /// Ends the running session; the abort callback comes before this returns, on this thread.
    /// </summary>
    public void AbortPIMSync()
    {
      ODS(false, "BTWConfig.AbortPIMSync");
      // With no session running, nothing changes and no callback is sent.
      if (!m_syncRunning)
        return;
      m_syncAborted = true;
      m_syncRunning = false;
      // Called directly, so the abort callback runs on the caller's thread before this returns;
      // the worker is not waited for.
      OnSyncAbortCallback(SYNC_USER_ABORTED);
    }

    private void OnSyncProgressCallback(int lDataType, int lCurrent, int lTotal, int lError)
    {
      // Checked on every report, so progress and object callbacks stop once the abort flag is
      // seen.
      if (m_onSyncProgress != null && !m_syncAborted)
        m_onSyncProgress(m_bdAddr, lDataType, lCurrent, lTotal, lError, m_syncProgressUserData);
    }

    private void OnSyncObjectCallback(int lDataType, int lAction, string name)
    {
      if (m_onSyncObject != null && !m_syncAborted)
        m_onSyncObject(m_bdAddr, lDataType, lAction, name, m_syncObjectUserData);
    }

    private void OnSyncSynchronizeCallback(int lError)
    {
      ODS(lError != 0, "BTWConfig.OnSyncSynchronizeCallback 0x" + lError.ToString("X"));
      // Unlike progress and object reports, the synchronize and abort callbacks ignore the abort
      // flag.
      if (m_onSyncSynchronize != null)
        m_onSyncSynchronize(m_bdAddr, lError, m_syncSynchronizeUserData);
    }

    private void OnSyncAbortCallback(int lError)
    {
      if (m_onSyncAbort != null)
        m_onSyncAbort(m_bdAddr, lError, m_syncAbortUserData);
    }

    #endregion

    #region Backup and restore

    private _BackupStatus m_onBackupStatus;
    private _BackupObjectStatus m_onBackupObject;
    private object m_backupUserData;
    private volatile bool m_backupAborted;
    private bool m_canBackupContacts, m_canBackupCalendar, m_canBackupNotes, m_canBackupEmail;

    /// <summary>
    /// The root of the backup sets: Backup\RootFolder, else "Bluetooth Backups" in the user's
    /// documents. It may not exist yet.
    /// </summary>
    public string getBackupRestorePath()
    {
      // The default applies when the setting is missing; the folder is not created here.
      return (string)ReadSetting("Backup", "RootFolder",
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Bluetooth Backups"));
    }

    /// <summary>
    /// Asks the device which stores it can back up. Its hands-free and dial-up links must be down.
    /// </summary>
    public BTW_CONFIG_RETCODE GetBackupObjectTypes()
    {
      ODS(false, "BTWConfig.GetBackupObjectTypes");
      // Returns before querying stores, so the can* flags keep their last values, which are false
      // on a new object.
      if (!m_stack.Reachable)
        return BTW_CONFIG_RETCODE.BTW_STATUS_NOT_STARTED;
      // Either the headset link or the dial-up link being connected blocks the query.
      if (getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED || getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
        return BTW_CONFIG_RETCODE.BTW_STATUS_ERR_DISC_HFP_DUN;
      m_canBackupContacts = m_stack.HasStore(m_contacts.Store);
      m_canBackupCalendar = m_stack.HasStore(m_calendar.Store);
      m_canBackupNotes = m_stack.HasStore(m_notes.Store);
      m_canBackupEmail = m_stack.HasStore(m_email.Store);
      return BTW_CONFIG_RETCODE.BTW_STATUS_SUCCESS;
    }

    public bool canBackupContacts() { return m_canBackupContacts; }
    public bool canBackupCalendar() { return m_canBackupCalendar; }
    public bool canBackupNotes() { return m_canBackupNotes; }
    public bool canBackupEmail() { return m_canBackupEmail; }

    /// <summary>
    /// Copies the chosen stores into a new backup set (pb and cal are always made), reporting
    /// each object and the count per type; blocks until done or aborted.
    /// </summary>
    public BTW_CONFIG_RETCODE BackupDevice(_BackupStatus onStatus, _BackupObjectStatus onObject, ref object userData, bool fNotes, bool fContact, bool fEmail, bool fCalendar)
    {
      ODS(false, "+BTWConfig.BackupDevice");
      m_onBackupStatus = onStatus;
      m_onBackupObject = onObject;
      // Saved before the reachability check, so the callbacks and user data are replaced even when
      // the call then fails.
      m_backupUserData = userData;
      m_backupAborted = false;
      if (!m_stack.Reachable)
        return BTW_CONFIG_RETCODE.BTW_STATUS_NOT_STARTED;
      string name = m_deviceName;
      // Characters invalid in file names become underscores, e.g. "A/B" becomes "A_B".
      foreach (char c in Path.GetInvalidFileNameChars())
        name = name.Replace(c, '_');
      // The name has minute resolution, so two backups in the same minute share one folder, and
      // File.Copy overwrites earlier files.
      string set = Path.Combine(getBackupRestorePath(), name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmm"));
      // pb and cal are created in every set even when they are not chosen.
      Directory.CreateDirectory(Path.Combine(set, m_contacts.Store));
      Directory.CreateDirectory(Path.Combine(set, m_calendar.Store));
      // Reordered to match PimTypes (contacts, calendar, notes, email), which differs from the
      // parameter order.
      bool[] chosen = { fContact, fCalendar, fNotes, fEmail };
      PimType[] types = PimTypes;
      for (int t = 0; t < chosen.Length; t++)
      {
        PimType type = types[t];
        if (!chosen[t])
          continue;
        string folder = Path.Combine(set, type.Store);
        Directory.CreateDirectory(folder);
        string[] objects = m_stack.ReadObjects(type.Store);
        // An empty store still reports 0 of 0 for its type.
        if (objects.Length == 0)
          BackupRestoreStatusChange(type.Class, 0, 0);
        for (int i = 0; i < objects.Length; i++)
        {
          // Checked before each object; an abort leaves the files copied so far in the set and
          // returns BTW_CONFIG_RC_ERROR.
          if (m_backupAborted)
          {
            ODS(true, "-BTWConfig.BackupDevice aborted");
            return BTW_CONFIG_RETCODE.BTW_CONFIG_RC_ERROR;
          }
          // The backup file keeps the object's base name with the type's extension, e.g. "x.dat"
          // read from pb is saved as "x.vcf".
          string objectName = Path.GetFileNameWithoutExtension(objects[i]);
          File.Copy(objects[i], Path.Combine(folder, objectName + type.Extension), true);
          BackupRestoreObjectCallback(type.Class, 1, objectName);
          // Counts are 1-based: the third of five objects reports 3 and 5.
          BackupRestoreStatusChange(type.Class, (uint)i + 1, (uint)objects.Length);
        }
      }
      ODS(false, "-BTWConfig.BackupDevice " + set);
      return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
    }

    public void AbortBackupDevice()
    {
      ODS(false, "BTWConfig.AbortBackupDevice");
      // Only sets the flag; BackupDevice sees it before copying its next object.
      m_backupAborted = true;
    }

    private void BackupRestoreStatusChange(uint dwObjectType, uint nCurrent, uint nTotal)
    {
      if (m_onBackupStatus != null)
        m_onBackupStatus(m_bdAddr, dwObjectType, nCurrent, nTotal, m_backupUserData);
    }

    private void BackupRestoreObjectCallback(uint dwObjectType, uint nAction, string name)
    {
      if (m_onBackupObject != null)
        m_onBackupObject(m_bdAddr, dwObjectType, nAction, name, m_backupUserData);
    }

    /// <summary>
    /// Writes one backup file back into the device store its set folder (pb, cal, notes, email)
    /// names; a file outside those goes by its extension.
    /// </summary>
    public BTW_CONFIG_RETCODE RestoreDevice(string file)
    {
      ODS(false, "BTWConfig.RestoreDevice " + file);
      if (!m_stack.Reachable)
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RC_ERROR;
      // The name of the file's parent folder, e.g. "cal" for a file in set\cal.
      string folder = Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(file)));
      // The folder name wins over the extension, and contacts is the fallback; the extension is
      // lowercased first, so ".VCS" selects calendar.
      PimType type = Array.Find(PimTypes, t => t.Store == folder) ?? Array.Find(PimTypes, t => t.Extension == Path.GetExtension(file).ToLowerInvariant()) ?? m_contacts;
      try
      {
        // Any read or write error is caught below, logged and returned as BTW_CONFIG_RC_ERROR.
        m_stack.WriteObject(type.Store, Path.GetFileName(file), File.ReadAllBytes(file));
      }
      catch (Exception e)
      {
        ODS(true, "BTWConfig.RestoreDevice " + e.Message);
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RC_ERROR;
      }
      return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
    }

    #endregion

    #region Parse

    private _ObjectParseCallback m_parseCallback;
    private _ObjectParseVCalCallback m_parseVCalCallback;
    private object m_parseUserData;

    /// <summary>
    /// Calls cb once per contact of the file before it returns.
    /// </summary>
    public unsafe void ParseVCard(string file, _ObjectParseCallback cb, ref object userData)
    {
      // Exactly one of the two callbacks is set, and OnObjectCallback calls whichever is not null;
      // a later parse replaces both, so parses must not overlap.
      m_parseCallback = cb;
      m_parseVCalCallback = null;
      Parse(file, userData);
    }

    /// <summary>
    /// Calls cb once per appointment or to-do of the file before it returns.
    /// </summary>
    public unsafe void ParseVCAL(string file, _ObjectParseVCalCallback cb, ref object userData)
    {
      m_parseCallback = null;
      m_parseVCalCallback = cb;
      // userData is kept in a field for the callbacks; the ref argument is never written back.
      Parse(file, userData);
    }

    private unsafe void Parse(string file, object userData)
    {
      m_parseUserData = userData;
      try
      {
        // Every object is reported with status 0.
        VObjectParser.Parse(file, o => OnObjectCallback(o, 0));
      }
      catch (IOException e)
      {
        // Only IOException is caught: it is logged and the call returns normally.
        ODS(true, "BTWConfig.Parse " + file + ": " + e.Message);
      }
    }

    private unsafe void OnObjectCallback(tagvObject* pObject, uint status)
    {
      if (m_parseCallback != null)
        m_parseCallback(m_bdAddr, new BTWPIMObject(pObject, status), m_parseUserData);
      else
        m_parseVCalCallback(m_bdAddr, new BTWVCalObject(pObject, status), m_parseUserData);
    }

    /// <summary>
    /// Turns one drop of PIM data (the first bufferSize of the boxed bytes) into a file that can be
    /// pushed to the device, and adds its path to fileNames.
    /// </summary>
    public void SavePIMObjectsToFiles(uint dsFormat, ArrayList data, uint bufferSize, ref ArrayList fileNames)
    {
      // Copies at most bufferSize bytes and never more than data holds: bufferSize 10 with 4 items
      // copies 4.
      byte[] bytes = new byte[Math.Min(bufferSize, (uint)data.Count)];
      for (int i = 0; i < bytes.Length; i++)
        bytes[i] = (byte)data[i];
      // A null list is created here, so the caller gets the new path back through the ref.
      if (fileNames == null)
        fileNames = new ArrayList();
      fileNames.Add(CWBtAPI.SaveDropToFile(dsFormat, bytes));
    }

    #endregion
  }
}
