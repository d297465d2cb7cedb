/*
 * Tests BTWConfig's PIM calls: vCard and vCalendar parsing, backup into a set folder, aborting it,
 * restore, sync settings kept in the registry, two-way sync with its callbacks and its abort, and
 * saving dropped PIM data as a file. PhoneWithContacts gives a phone whose pb folder holds ann and
 * bob and whose cal folder holds review.vcs. SyncReady adds a PC contacts store with carol and
 * selects it. Registry keys for stores made by a test are deleted in finally, so the store lists
 * other tests read stay the same.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using wbtapiM;
using Xunit;

namespace BTWTests
{
    [Collection("Stack")]
    public class BTWConfigPimTests
    {
        const uint Phone = 0x5A020C;
        /// <summary>
        /// Registry.SetValue and GetValue take full names that start with the hive, unlike the key
        /// methods on Registry.CurrentUser.
        /// </summary>
        const string Root = "HKEY_CURRENT_USER\\Software\\Talvalio\\BTConfig\\";
        /// <summary>
        /// Ann covers each parsing rule. N has five parts, so Dr. is the title and Jr. the suffix.
        /// TYPE=WORK,FAX makes a business fax, while TEL;WORK;VOICE makes the business phone. ADR's
        /// empty parts are dropped and the rest joined with ", ", giving "1 Main St, Springfield,
        /// 12345". The indented line continues NOTE, giving "first line continued".
        /// </summary>
        const string Ann = "BEGIN:VCARD\r\nN:Smith;Ann;;Dr.;Jr.\r\nTEL;TYPE=WORK,FAX:555-0199\r\nTEL;WORK;VOICE:555-0100\r\nADR;HOME:;;1 Main St;Springfield;;12345;\r\nNOTE:first line\r\n  continued\r\nEND:VCARD\r\n";
        const string Bob = "BEGIN:VCARD\r\nN:Jones;Bob\r\nEND:VCARD\r\n";
        /// <summary>
        /// The event has start and end; the to-do has only a DUE value.
        /// </summary>
        const string Calendar = "BEGIN:VCALENDAR\r\nBEGIN:VEVENT\r\nSUMMARY:Review\r\nDTSTART:20261215T090000\r\nDTEND:20261215T100000\r\nEND:VEVENT\r\nBEGIN:VTODO\r\nSUMMARY:Minutes\r\nDUE:20261216T170000\r\nEND:VTODO\r\nEND:VCALENDAR\r\n";

        static PairedDevice PhoneWithContacts()
        {
            // HandsFree is listed so a test can open a hands-free link and see backup refused.
            PairedDevice device = new PairedDevice(Phone, "PIMSync", "HandsFree");
            Directory.CreateDirectory(Path.Combine(device.Storage, "pb"));
            Directory.CreateDirectory(Path.Combine(device.Storage, "cal"));
            File.WriteAllText(Path.Combine(device.Storage, "pb", "ann.vcf"), Ann);
            File.WriteAllText(Path.Combine(device.Storage, "pb", "bob.vcf"), Bob);
            File.WriteAllText(Path.Combine(device.Storage, "cal", "review.vcs"), Calendar);
            return device;
        }

        [Fact]
        public void ParseVCard_calls_back_per_contact_reading_parameters_and_folded_lines()
        {
            using (PairedDevice device = new PairedDevice(Phone))
            {
                string file = Path.Combine(device.Storage, "two.vcf");
                File.WriteAllText(file, Ann + Bob);
                List<string> seen = new List<string>();
                // userData goes by ref as object, and the callback casts it back to reach the
                // list; bda is compared with the device's address.
                object userData = seen;
                device.Open().ParseVCard(file, (bda, o, u) => ((List<string>)u).Add(
                    o.GetTitle() + "|" + o.GetFirstName() + "|" + o.GetLastName() + "|" + o.GetSuffix() + "|" + o.GetBusinessPhone() + "|"
                    + o.GetBusinessFax() + "|" + o.GetHomeAddress() + "|" + o.GetNote() + "|" + o.GetMobilePhone() + "|" + bda.Equals(device.Address)), ref userData);
                Assert.Equal(new[]
                {
                    "Dr.|Ann|Smith|Jr.|555-0100|555-0199|1 Main St, Springfield, 12345|first line continued||True",
                    "|Bob|Jones|||||||True",
                }, seen);
            }
        }

        [Fact]
        public void ParseVCAL_gives_each_entry_with_its_type_and_the_due_date_of_a_todo()
        {
            using (PairedDevice device = PhoneWithContacts())
            {
                List<string> seen = new List<string>();
                object userData = null;
                device.Open().ParseVCAL(Path.Combine(device.Storage, "cal", "review.vcs"),
                    (bda, o, u) => seen.Add(o.GetCalObjectType() + " " + o.GetEventSummary() + " " + o.GetStartDate() + " " + o.GetEndDate() + " " + o.GetEventDescription()), ref userData);
                // The event has type 1 and the to-do type 2. The to-do's empty start leaves a
                // double space, and its DUE value is given as the end date. Neither has a
                // description.
                Assert.Equal(new[] { "1 Review 20261215T090000 20261215T100000 ", "2 Minutes  20261216T170000 " }, seen);
            }
        }

        [Fact]
        public void Backup_makes_a_dated_set_with_pb_and_cal_and_reports_each_object()
        {
            using (PairedDevice device = PhoneWithContacts())
            using (new Setting("Backup", "RootFolder", Path.Combine(device.Storage, "backups")))
            {
                BTWConfig config = device.Open();
                // The capability flags follow the store folders present: pb and cal exist, so
                // contacts and calendar are true, while notes and email are false.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_STATUS_SUCCESS, config.GetBackupObjectTypes());
                Assert.True(config.canBackupContacts() && config.canBackupCalendar());
                Assert.False(config.canBackupNotes() || config.canBackupEmail());
                List<string> reports = new List<string>();
                object userData = reports;
                // Only the second flag is set, so only contacts are backed up, with reports
                // carrying type 1.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.BackupDevice(
                    (bda, type, current, total, u) => ((List<string>)u).Add(type + ":" + current + "/" + total),
                    (bda, type, action, name, u) => ((List<string>)u).Add(type + ":" + name),
                    ref userData, false, true, false, false));
                // For each contact the object report, named without its extension, comes before
                // its count: ann, 1 of 2, bob, 2 of 2.
                Assert.Equal(new[] { "1:ann", "1:1/2", "1:bob", "1:2/2" }, reports);
                string set = Assert.Single(Directory.GetDirectories(config.getBackupRestorePath()));
                // The set folder is named from the device name, an underscore, eight digits,
                // another underscore and four digits.
                Assert.Matches(@"^Test Device_\d{8}_\d{4}$", Path.GetFileName(set));
                Assert.Equal(2, Directory.GetFiles(Path.Combine(set, "pb"), "*.vcf").Length);
                // The phone has review.vcs, but calendar was not chosen, so the set's cal folder
                // stays empty.
                Assert.Empty(Directory.GetFiles(Path.Combine(set, "cal")));
            }
        }

        [Fact]
        public void Backup_aborted_from_another_thread_returns_a_failure()
        {
            using (PairedDevice device = PhoneWithContacts())
            using (new Setting("Backup", "RootFolder", Path.Combine(device.Storage, "backups")))
            {
                BTWConfig config = device.Open();
                object userData = null;
                // The abort runs on another thread from inside the first object callback and is
                // joined before that callback returns, so it lands while the backup is running.
                BTW_CONFIG_RETCODE result = config.BackupDevice(delegate { }, delegate
                {
                    Thread ui = new Thread(config.AbortBackupDevice);
                    ui.Start();
                    ui.Join();
                }, ref userData, true, true, true, true);
                Assert.NotEqual(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, result);
            }
        }

        [Fact]
        public void Backup_types_need_the_device_and_no_hands_free_link()
        {
            using (PairedDevice device = PhoneWithContacts())
            {
                BTWConfig config = device.Open();
                config.ConnectMonoHeadset();
                Assert.True(device.StatusChanged.WaitOne(10000));
                // An open hands-free link makes GetBackupObjectTypes refuse with ERR_DISC_HFP_DUN.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_STATUS_ERR_DISC_HFP_DUN, config.GetBackupObjectTypes());
                Directory.Delete(device.Storage, true);
                // Without the storage folder the result is NOT_STARTED; the folder is created
                // again afterwards, leaving the device as it was set up.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_STATUS_NOT_STARTED, config.GetBackupObjectTypes());
                Directory.CreateDirectory(device.Storage);
            }
        }

        [Fact]
        public void Restore_writes_the_file_into_the_store_of_its_set_folder()
        {
            using (PairedDevice device = PhoneWithContacts())
            {
                // The file's parent folder name, cal, picks the phone store it is restored into,
                // under the same file name.
                string backup = Path.Combine(device.Storage, "set", "cal");
                Directory.CreateDirectory(backup);
                File.WriteAllText(Path.Combine(backup, "party.vcs"), Calendar);
                BTWConfig config = device.Open();
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.RestoreDevice(Path.Combine(backup, "party.vcs")));
                Assert.Equal(Calendar, File.ReadAllText(Path.Combine(device.Storage, "cal", "party.vcs")));
                // A source file that does not exist gives RC_ERROR.
                Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RC_ERROR, config.RestoreDevice(Path.Combine(backup, "missing.vcs")));
            }
        }

        [Fact]
        public void Sync_settings_written_are_read_by_a_new_instance()
        {
            using (PairedDevice device = new PairedDevice(Phone, "PIMSync"))
            using (new Setting("PIMStores\\Calendar\\7", "Name", "Test calendar store"))
            {
                try
                {
                    BTWConfig config = device.Open();
                    config.ReadPIMSyncSettings();
                    // The store lists are parallel and share one index. IndexOf uses Equals, and a
                    // boxed int 7 does not equal a boxed uint 7, so the u suffix is needed to find
                    // the store.
                    int i = config.m_CalendarStorePIMIDs.IndexOf(7u);
                    Assert.Equal("Test calendar store", config.m_CalendarStorePIMs[i]);
                    // Store 7 was given only a Name, so it reads back with an empty folder and
                    // folder selection not allowed.
                    Assert.Equal("", config.m_CalendarStoreFolders[i]);
                    Assert.False((bool)config.m_CalendarFolderSelectionAllowed[i]);
                    config.SetAcceptCalendarItems(2);
                    config.SetCalendarPim(7);
                    // The folder and its path are set by writing straight into the lists before
                    // WritePIMSyncSettings.
                    config.m_CalendarStoreFolders[i] = "Work";
                    config.m_CalendarStoreFolderPaths[i] = "\\Work";
                    config.WritePIMSyncSettings();

                    BTWConfig again = device.Open();
                    again.ReadPIMSyncSettings();
                    Assert.Equal(2u, again.GetAcceptCalendarItems());
                    // Business cards were never set, so the new instance reads 0.
                    Assert.Equal(0u, again.GetAcceptBizCards());
                    Assert.Equal(7u, again.GetCalendarPim());
                    Assert.Equal("Work", again.m_CalendarStoreFolders[again.m_CalendarStorePIMIDs.IndexOf(7u)]);
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\Talvalio\\BTConfig\\PIMStores\\Calendar\\7", false);
                }
            }
        }

        static BTWConfig SyncReady(PairedDevice device, string pc)
        {
            Directory.CreateDirectory(pc);
            // carol.vcf is Bob's card with the name replaced, so it exists only on the PC side.
            File.WriteAllText(Path.Combine(pc, "carol.vcf"), Bob.Replace("Bob", "Carol"));
            // Registry.SetValue creates the store 9 key when missing; the key gets only a Path.
            Registry.SetValue(Root + "PIMStores\\Contacts\\9", "Path", pc);
            BTWConfig config = device.Open();
            config.ReadPIMSyncSettings();
            // The choices stay in this instance and are not written to the registry; StartPIMSync
            // works from them.
            config.SetAcceptBizCards(2);
            config.SetBizCardPim(9);
            return config;
        }

        [Fact]
        public void Sync_merges_the_accepted_type_both_ways_and_reports_each_object()
        {
            using (PairedDevice device = PhoneWithContacts())
            {
                try
                {
                    string pc = Path.Combine(device.Storage, "pc");
                    BTWConfig config = SyncReady(device, pc);
                    List<string> reports = new List<string>();
                    ManualResetEvent done = new ManualResetEvent(false);
                    object userData = reports;
                    // All three callbacks share the reports list through the same userData object.
                    config.SetOnSyncProgressCallback((b, type, current, total, error, u) => ((List<string>)u).Add(type + ":" + current + "/" + total), ref userData);
                    config.SetOnSyncObjectCallback((b, type, action, name, u) => ((List<string>)u).Add(action + ":" + name), ref userData);
                    config.SetOnSyncSynchronizeCallback((b, error, u) => { ((List<string>)u).Add("done:" + error); done.Set(); }, ref userData);
                    config.StartPIMSync();
                    Assert.True(done.WaitOne(30000));
                    // Three contacts move: ann and bob to the PC, carol to the phone. Seven
                    // reports fit three object reports, three counts and the final one. Only the
                    // last two positions are asserted: the count for the third of three, with data
                    // type 0, then the synchronize report with error 0.
                    Assert.Equal(7, reports.Count);
                    Assert.Contains("1:ann.vcf", reports);
                    Assert.Contains("2:carol.vcf", reports);
                    Assert.Equal("0:3/3", reports[5]);
                    Assert.Equal("done:0", reports[6]);
                    Assert.True(File.Exists(Path.Combine(pc, "ann.vcf")) && File.Exists(Path.Combine(device.Storage, "pb", "carol.vcf")));
                    // Only business cards were accepted, so the calendar file is not copied to the
                    // PC.
                    Assert.False(File.Exists(Path.Combine(pc, "review.vcs")));
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\Talvalio\\BTConfig\\PIMStores\\Contacts\\9", false);
                }
            }
        }

        [Fact]
        public void AbortPIMSync_calls_the_abort_callback_with_user_aborted_before_it_returns()
        {
            using (PairedDevice device = PhoneWithContacts())
            {
                try
                {
                    BTWConfig config = SyncReady(device, Path.Combine(device.Storage, "pc"));
                    int aborted = 0;
                    ManualResetEvent inSync = new ManualResetEvent(false), release = new ManualResetEvent(false);
                    object userData = null;
                    config.SetOnSyncAbortCallback((b, error, u) => aborted = error, ref userData);
                    // The object callback blocks the sync until release is set, so the abort below
                    // lands while the sync is in progress.
                    config.SetOnSyncObjectCallback(delegate { inSync.Set(); release.WaitOne(30000); }, ref userData);
                    config.StartPIMSync();
                    Assert.True(inSync.WaitOne(30000));
                    // AbortPIMSync is expected to have run the abort callback before it returns,
                    // so aborted is checked at once.
                    config.AbortPIMSync();
                    // 0x81000173 is above int.MaxValue, so the uint literal needs an unchecked
                    // cast to compare with the int error.
                    Assert.Equal(unchecked((int)0x81000173), aborted);
                    // Lets the blocked object callback finish once the abort has been checked.
                    release.Set();
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree("Software\\Talvalio\\BTConfig\\PIMStores\\Contacts\\9", false);
                }
            }
        }

        [Fact]
        public void Dropped_PIM_data_becomes_a_file_to_push()
        {
            using (PairedDevice device = new PairedDevice(Phone, "OPP"))
            {
                // The data holds Bob's card followed by extra bytes. The length passed is
                // Bob.Length, so only the card reaches the file.
                ArrayList data = new ArrayList();
                foreach (byte b in System.Text.Encoding.ASCII.GetBytes(Bob + "trailing"))
                    data.Add(b);
                ArrayList files = new ArrayList();
                // Type 1 gives a .vcf file, and its path is added to files; the test deletes the
                // file afterwards.
                device.Open().SavePIMObjectsToFiles(1, data, (uint)Bob.Length, ref files);
                string file = (string)Assert.Single(files);
                Assert.EndsWith(".vcf", file);
                Assert.Equal(Bob, File.ReadAllText(file));
                File.Delete(file);
            }
        }
    }
}
