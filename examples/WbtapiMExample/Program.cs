/*
 * Main builds a fresh work folder whose phone subfolder holds two vCards and a vCalendar file,
 * then writes the device's registry values, so every BTWConfig opened afterwards finds a paired
 * phone with known contents. Main then checks the device's name, type and services, connects and
 * disconnects the headset, dials, and saves headset settings that a second instance reads back.
 * Pim and Files each open their own instance, initialized before use and uninitialized after. The
 * static events carry completion from the library's callbacks to the waiting code. A last
 * instance, for an address with no key, shows Initialize refusing it.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using wbtapiM;

// Drives BTWConfig job by job for a phone that this program pairs itself: it writes the device's
// registry key and a storage folder that stands for the phone's memory, as the stack would.
class Program
{
    /// <summary>
    /// The subkey in DeviceKey is this address as twelve lowercase hex digits, the form
    /// ToString("x12") gives: 0x0016cb001122 becomes 0016cb001122.
    /// </summary>
    const long Phone = 0x0016cb001122;
    const string DeviceKey = "Software\\Talvalio\\BTConfig\\Devices\\0016cb001122";
    /// <summary>
    /// Auto-reset, so each Set from OnServiceStatusChange releases exactly one WaitOne in Main. A
    /// callback that arrives before Main starts waiting leaves the event set, so its signal is not
    /// lost.
    /// </summary>
    static readonly AutoResetEvent statusChanged = new AutoResetEvent(false);

    /// <summary>
    /// userData is the context object passed in Open, and the Set lets Main continue after each
    /// connect or disconnect.
    /// </summary>
    static void OnServiceStatusChange(long bda, object userData, int lStatus)
    {
        Console.WriteLine("  status callback: device " + bda.ToString("x12") + ", userData " + userData + ", status 0x" + lStatus.ToString("X"));
        statusChanged.Set();
    }

    static void OnDeviceChange(object userData)
    {
        Console.WriteLine("  device changed, userData " + userData);
    }

    /// <summary>
    /// The same context object goes by ref to both callbacks, so both report "example window" as
    /// userData. Open does not initialize; callers call Initialize first and Uninitialize when
    /// done.
    /// </summary>
    static BTWConfig Open(long address)
    {
        object context = "example window";
        return new BTWConfig(address, OnServiceStatusChange, ref context, OnDeviceChange, ref context);
    }

    /// <summary>
    /// The status callback reports how many of a type's objects are done out of the total; the
    /// object callback names each object as it is saved.
    /// </summary>
    static void OnBackupStatus(long bda, uint type, uint current, uint total, object userData)
    {
        Console.WriteLine("  backup status: type " + type + ", " + current + " of " + total);
    }

    static void OnBackupObject(long bda, uint type, uint action, string name, object userData)
    {
        Console.WriteLine("  backed up: type " + type + ", " + name);
    }

    static void OnContact(long bda, BTWPIMObject contact, object userData)
    {
        Console.WriteLine("  contact: " + contact.GetTitle() + " " + contact.GetFirstName() + " " + contact.GetLastName()
            + ", work " + contact.GetBusinessPhone() + ", mobile " + contact.GetMobilePhone() + ", company " + contact.GetCompany() + ", note " + contact.GetNote());
    }

    static void OnCalendarEntry(long bda, BTWVCalObject entry, object userData)
    {
        Console.WriteLine("  calendar: type " + entry.GetCalObjectType() + ", " + entry.GetEventSummary() + ", " + entry.GetStartDate() + " - " + entry.GetEndDate());
    }

    /// <summary>
    /// Set only by the synchronize callback registered in Pim, which marks the end of
    /// StartPIMSync's work.
    /// </summary>
    static readonly AutoResetEvent synchronized = new AutoResetEvent(false);

    // Back up, list, parse and restore, then synchronize the contacts with a folder on the PC.
    static void Pim(string work)
    {
        // BackupDevice writes its set under this folder, and the set is later looked for under
        // getBackupRestorePath.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Talvalio\\BTConfig\\Backup"))
            key.SetValue("RootFolder", Path.Combine(work, "backups"));
        string phone = Path.Combine(work, "phone");
        string pcContacts = Path.Combine(work, "pc-contacts");
        Directory.CreateDirectory(pcContacts);
        File.WriteAllText(Path.Combine(pcContacts, "carol.vcf"), "BEGIN:VCARD\r\nN:Brown;Carol\r\nEND:VCARD\r\n");
        // Registers a PC contacts store with ID 1, which ReadPIMSyncSettings later lists in
        // m_PhoneStorePIMs, with its ID at the same index in m_PhoneStorePIMIDs.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Talvalio\\BTConfig\\PIMStores\\Contacts\\1"))
        {
            key.SetValue("Name", "Example PC contacts");
            key.SetValue("Path", pcContacts);
        }

        BTWConfig config = Open(Phone);
        config.Initialize();
        // The canBackup flags are printed only after GetBackupObjectTypes has run, the order the
        // tests also use.
        Console.WriteLine("GetBackupObjectTypes: " + (int)config.GetBackupObjectTypes() + ", contacts " + config.canBackupContacts()
            + ", calendar " + config.canBackupCalendar() + ", notes " + config.canBackupNotes());
        object userData = "backup dialog";
        // The tests back up with flags (false, true, false, false) and get an empty cal folder, so
        // the fourth flag set here is what brings review.vcs into the set parsed below.
        Console.WriteLine("BackupDevice: " + (int)config.BackupDevice(OnBackupStatus, OnBackupObject, ref userData, false, true, false, true));
        // The work folder was deleted at the start, so the backup folder holds only the set just
        // made, named after the device name and two groups of digits.
        string set = Directory.GetDirectories(config.getBackupRestorePath())[0];
        Console.WriteLine("backup set " + Path.GetFileName(set) + ": " + string.Join(", ", Array.ConvertAll(Directory.GetDirectories(set), Path.GetFileName)));
        object list = "list";
        foreach (string file in Directory.GetFiles(Path.Combine(set, "pb")))
            config.ParseVCard(file, OnContact, ref list);
        // review.vcs holds one event and one to-do, so OnCalendarEntry runs twice; the to-do has
        // no start date and its DUE value comes back as the end date.
        config.ParseVCAL(Path.Combine(set, "cal", "review.vcs"), OnCalendarEntry, ref list);
        // Deleting bob.vcf first makes the restore visible: RestoreDevice writes the file into the
        // phone store named by its set folder, pb, so the check prints True.
        File.Delete(Path.Combine(phone, "pb", "bob.vcf"));
        Console.WriteLine("RestoreDevice(bob.vcf): " + (int)config.RestoreDevice(Path.Combine(set, "pb", "bob.vcf"))
            + ", back on the phone: " + File.Exists(Path.Combine(phone, "pb", "bob.vcf")));

        // Fills the store lists from the registry; they are read from below, so this call comes
        // first.
        config.ReadPIMSyncSettings();
        Console.WriteLine("PC contact stores: " + string.Join(", ", (string[])config.m_PhoneStorePIMs.ToArray(typeof(string))));
        config.SetAcceptBizCards(2);
        config.SetBizCardPim((uint)config.m_PhoneStorePIMIDs[0]);
        config.WritePIMSyncSettings();
        object dialog = "sync dialog";
        // All four sync callbacks are registered before StartPIMSync and share "sync dialog" as
        // userData. Action 1 is labelled as a copy to the PC, matching the tests, where ann.vcf
        // moves with action 1 and carol.vcf with action 2.
        config.SetOnSyncAbortCallback((b, e, u) => Console.WriteLine("  sync aborted 0x" + e.ToString("X")), ref dialog);
        config.SetOnSyncProgressCallback((b, t, c, n, e, u) => Console.WriteLine("  sync progress: data type " + t + ", " + c + " of " + n), ref dialog);
        config.SetOnSyncObjectCallback((b, t, a, n, u) => Console.WriteLine("  sync object: data type " + t + ", " + (a == 1 ? "to PC " : "to phone ") + n), ref dialog);
        config.SetOnSyncSynchronizeCallback((b, e, u) => { Console.WriteLine("  synchronized, error " + e); synchronized.Set(); }, ref dialog);
        // StartPIMSync returns before the sync is done; the wait ends on the synchronize callback
        // or after 30 seconds.
        config.StartPIMSync();
        synchronized.WaitOne(30000);
        // With the phone holding ann and bob and the PC holding carol, a merge both ways leaves
        // all three names in each listing.
        Console.WriteLine("PC contacts now: " + string.Join(", ", Array.ConvertAll(Directory.GetFiles(pcContacts), Path.GetFileName)));
        Console.WriteLine("phone contacts now: " + string.Join(", ", Array.ConvertAll(Directory.GetFiles(Path.Combine(phone, "pb")), Path.GetFileName)));
        config.Uninitialize();
    }

    // Push two files, list the device's folders and put a file into one of them.
    static void Files(string work)
    {
        string storage = Path.Combine(work, "phone");
        // These folders under files are what GetFolderEnumeration shows: the root lists Music and
        // Pictures, and Music lists Rock.
        Directory.CreateDirectory(Path.Combine(storage, "files", "Pictures"));
        Directory.CreateDirectory(Path.Combine(storage, "files", "Music", "Rock"));
        string outbox = Path.Combine(work, "outbox");
        Directory.CreateDirectory(outbox);
        string photo = Path.Combine(outbox, "holiday photo.jpg"), song = Path.Combine(outbox, "song.mp3");
        File.WriteAllText(photo, "photo");
        File.WriteAllText(song, "song");

        BTWConfig config = Open(Phone);
        config.Initialize();
        // Each path is wrapped in double quotes and followed by a space, so "holiday photo.jpg"
        // stays one name. The files are in the inbox when the call returns, which the next line
        // relies on.
        config.SendFileToDevice("\"" + photo + "\" \"" + song + "\" ");
        Console.WriteLine("inbox: " + string.Join(", ", Array.ConvertAll(Directory.GetFiles(Path.Combine(storage, "inbox")), Path.GetFileName)));

        AutoResetEvent listed = new AutoResetEvent(false);
        System.Collections.ArrayList ids = null;
        // Each listing gives the listed folder's ID and parallel lists of child IDs and names. ids
        // keeps the latest ID list for the next step.
        _onFTPRefresh onRefresh = (b, folder, folderIDs, names, u) =>
        {
            Console.WriteLine("  folder " + folder.ToString("X") + " holds: " + string.Join(", ", (string[])names.ToArray(typeof(string)))
                + " (ids " + string.Join(", ", Array.ConvertAll(folderIDs.ToArray(), x => x.ToString())) + ")");
            ids = folderIDs;
            listed.Set();
        };
        // 0xFFFFFFFF asks for the root of the files folder. The return code only says the request
        // started; the listing arrives through onRefresh, hence the wait.
        Console.WriteLine("GetFolderEnumeration(root): " + (int)config.GetFolderEnumeration(0xFFFFFFFF, onRefresh, null));
        listed.WaitOne(10000);
        // Music comes before Pictures in the root listing, so the first ID is Music's.
        uint music = (uint)ids[0];
        Console.WriteLine("GetFolderEnumeration(" + music + "): " + (int)config.GetFolderEnumeration(music, onRefresh, null));
        listed.WaitOne(10000);

        AutoResetEvent sent = new AutoResetEvent(false);
        config.SendFilesToDestination(music, new System.Collections.ArrayList { song }, (b, error, u) =>
        {
            Console.WriteLine("  send complete, error " + error);
            sent.Set();
        }, null);
        sent.WaitOne(10000);
        // GetFiles skips the Rock subfolder, so song.mp3 is the only name expected.
        Console.WriteLine("Music now holds: " + string.Join(", ", Array.ConvertAll(Directory.GetFiles(Path.Combine(storage, "files", "Music")), Path.GetFileName)));
        config.Uninitialize();
    }

    static void Main()
    {
        // An empty start keeps earlier runs' backups out, which the single-set lookup in Pim
        // depends on.
        string work = Path.Combine(Path.GetTempPath(), "wbtapiM-example");
        if (Directory.Exists(work))
            Directory.Delete(work, true);
        string storage = Path.Combine(work, "phone");
        Directory.CreateDirectory(Path.Combine(storage, "pb"));
        Directory.CreateDirectory(Path.Combine(storage, "cal"));
        // N lists family name, given name, additional names, prefix and suffix, so GetTitle gives
        // Ann's prefix Dr.
        File.WriteAllText(Path.Combine(storage, "pb", "ann.vcf"), "BEGIN:VCARD\r\nVERSION:2.1\r\nN:Smith;Ann;;Dr.;\r\nTEL;WORK;VOICE:555-0100\r\nTEL;CELL:555-0101\r\nEMAIL;INTERNET:ann@example.com\r\nEND:VCARD\r\n");
        // The NOTE value continues on a line starting with spaces, a folded line that is joined to
        // the one before.
        File.WriteAllText(Path.Combine(storage, "pb", "bob.vcf"), "BEGIN:VCARD\r\nVERSION:2.1\r\nN:Jones;Bob\r\nORG:Example Ltd\r\nNOTE:met at the\r\n  conference\r\nEND:VCARD\r\n");
        File.WriteAllText(Path.Combine(storage, "cal", "review.vcs"), "BEGIN:VCALENDAR\r\nVERSION:1.0\r\nBEGIN:VEVENT\r\nSUMMARY:Design review\r\nDTSTART:20261215T090000\r\nDTEND:20261215T100000\r\nEND:VEVENT\r\nBEGIN:VTODO\r\nSUMMARY:Send minutes\r\nDUE:20261216T170000\r\nEND:VTODO\r\nEND:VCALENDAR\r\n");
        // Name feeds getDeviceName, DevClass decides GetDeviceType, Services decides which
        // Installed checks are true, and Storage is the folder used as the phone's memory.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DeviceKey))
        {
            key.SetValue("Name", "Example Phone");
            key.SetValue("DevClass", 0x5A020C, RegistryValueKind.DWord);
            key.SetValue("Services", new[] { "DialUp", "HandsFree", "Headset", "HeadsetAudioGateway", "FTP", "OPP", "PIMSync" }, RegistryValueKind.MultiString);
            key.SetValue("Storage", storage);
        }

        BTWConfig config = Open(Phone);
        Console.WriteLine("Initialize: " + config.Initialize());
        Console.WriteLine("name: " + config.getDeviceName() + ", type: " + config.GetDeviceType());
        Console.WriteLine("dial-up: " + config.isDialupInstalled() + ", headset: " + config.isHeadsetInstalled()
            + ", stereo: " + config.isAudioSinkInstalled() + ", FTP: " + config.isFTPInstalled() + ", PIM sync: " + config.isPIMSyncInstalled());

        // ConnectMonoHeadset returns before the link is up, so the first state printed is a
        // transitional one. The connected state shows only after the status callback has
        // signalled.
        Console.WriteLine("ConnectMonoHeadset: " + config.ConnectMonoHeadset() + ", state now " + config.getHeadsetServiceState());
        statusChanged.WaitOne(10000);
        Console.WriteLine("  headset state: " + config.getHeadsetServiceState());
        Console.WriteLine("DisconnectMonoHeadset: " + config.DisconnectMonoHeadset() + ", state now " + config.getHeadsetServiceState());
        statusChanged.WaitOne(10000);
        Console.WriteLine("  headset state: " + config.getHeadsetServiceState());

        // The tests expect both calls to succeed, while an empty number with 1 gives
        // CONNECTION_FAILED.
        Console.WriteLine("DialNumber(\"5551234\", 1): " + config.DialNumber("5551234", 1));
        Console.WriteLine("DialNumber(\"\", 0): " + config.DialNumber("", 0));

        config.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS_ALONG_WITH_DISPLAY_NAME);
        config.SetDeviceTrust(true);
        // The saved contact access and trust are what a fresh instance on the same address reads
        // back after Uninitialize.
        config.SaveMonoHeadsetConfig();
        config.Uninitialize();
        BTWConfig again = Open(Phone);
        again.Initialize();
        Console.WriteLine("read back by a new BTWConfig: contact access " + again.GetContactAccess() + ", trusted " + again.IsDeviceTrusted());
        again.Uninitialize();

        Pim(work);
        Files(work);

        // No registry key exists for this address, so Initialize returns the not-paired code.
        BTWConfig stranger = Open(0x00aabbccddee);
        Console.WriteLine("unpaired 00aabbccddee: " + stranger.Initialize());
        stranger.Uninitialize();
    }
}
