/*
 * Tests the BTWUIExt list classes that need no WPF types against a real BTWConfig backup. BackedUp
 * writes two vCards and one vCalendar into the device's storage and runs BackupDevice for contacts
 * and calendar only. It then points the static m_btwConfig of every list at that config, so each
 * test calls it before building a list. Within each using block, Backup\RootFolder is redirected
 * into the device's storage, so getBackupRestorePath finds only the set just made. The Stack
 * collection keeps these tests from running in parallel with others in that collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BTWUIExt;
using Microsoft.Win32;
using wbtapiM;
using Xunit;

namespace BTWTests
{
    // The UI's lists that use no WPF type, over BTWConfig and the stand-in, as the restore dialog
    // and the main window join them.
    [Collection("Stack")]
    public class UIListTests
    {
        /// <summary>
        /// Two contact cards and one event, with CRLF line ends; the searches below hit text inside
        /// them: the phone number, the ORG value and the summary.
        /// </summary>
        const string Ann = "BEGIN:VCARD\r\nN:Smith;Ann\r\nTEL;CELL:555-0101\r\nEND:VCARD\r\n";
        const string Bob = "BEGIN:VCARD\r\nN:Jones;Bob\r\nORG:Acme\r\nEND:VCARD\r\n";
        const string Review = "BEGIN:VCALENDAR\r\nBEGIN:VEVENT\r\nSUMMARY:Budget review\r\nDTSTART:20261215T090000\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";

        // A phone with two contacts and an appointment, backed up once by BTWConfig into its own root.
        static BTWConfig BackedUp(PairedDevice device)
        {
            // Folders named after the pb and cal store names that BackupDevice passes to
            // ReadObjects.
            Directory.CreateDirectory(Path.Combine(device.Storage, "pb"));
            Directory.CreateDirectory(Path.Combine(device.Storage, "cal"));
            File.WriteAllText(Path.Combine(device.Storage, "pb", "ann.vcf"), Ann);
            File.WriteAllText(Path.Combine(device.Storage, "pb", "bob.vcf"), Bob);
            File.WriteAllText(Path.Combine(device.Storage, "cal", "review.vcs"), Review);
            BTWConfig config = device.Open();
            object userData = null;
            // Arguments run fNotes, fContact, fEmail, fCalendar, so only contacts and calendar are
            // backed up.
            Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS, config.BackupDevice(delegate { }, delegate { }, ref userData, false, true, false, true));
            // The lists read the config through a static field, so it must be set before any list
            // is constructed.
            backupList.m_btwConfig = contactList.m_btwConfig = calendarList.m_btwConfig = searchList.m_btwConfig = config;
            return config;
        }

        [Fact]
        public void A_backup_made_by_BackupDevice_is_listed_with_its_date_name()
        {
            using (PairedDevice device = new PairedDevice(0x5A020C, "PIMSync"))
            using (new Setting("Backup", "RootFolder", Path.Combine(device.Storage, "backups")))
            {
                BackedUp(device);
                backupList list = new backupList();
                // backupList fills itself in its constructor; Single proves exactly one set exists
                // under the root.
                backupDetails set = Assert.Single(list);
                // Only the prefix is checked; the rest of the name depends on when BackupDevice
                // ran.
                Assert.StartsWith("Test Device (", set.BackupDateName);
                // Two types, pb and cal: the only stores chosen in BackedUp.
                Assert.Equal(2, set.BackupType.Count);
            }
        }

        [Fact]
        public void Contact_and_calendar_lists_keep_only_what_matches_the_search_text()
        {
            using (PairedDevice device = new PairedDevice(0x5A020C, "PIMSync"))
            using (new Setting("Backup", "RootFolder", Path.Combine(device.Storage, "backups")))
            {
                BackedUp(device);
                // The one set folder under the root, named <device name>_yyyyMMdd_HHmm by
                // BackupDevice.
                string set = Directory.GetDirectories(Path.Combine(device.Storage, "backups"))[0];
                contactList contacts = new contactList();
                // A null search text keeps every card in the folder.
                contacts.GetContacts(Path.Combine(set, "pb"), null);
                Assert.Equal(2, contacts.Count);
                // Calling again replaces the list's contents; the lowercase text still matches the
                // card's ORG value, so matching ignores case.
                contacts.GetContacts(Path.Combine(set, "pb"), "acme");
                Assert.Equal("Bob", Assert.Single(contacts)._firstName);
                calendarList entries = new calendarList();
                // Calendar entries are matched on their summary in the same case-insensitive way.
                entries.GetCalendarItems(Path.Combine(set, "cal"), "budget");
                Assert.Equal("Budget review", Assert.Single(entries).Summary);
                entries.GetCalendarItems(Path.Combine(set, "cal"), "party");
                // With no match the list ends up empty rather than keeping the earlier result.
                Assert.Empty(entries);
            }
        }

        [Fact]
        public void Search_lists_each_backup_set_that_holds_a_match()
        {
            using (PairedDevice device = new PairedDevice(0x5A020C, "PIMSync"))
            using (new Setting("Backup", "RootFolder", Path.Combine(device.Storage, "backups")))
            {
                BackedUp(device);
                searchList search = new searchList();
                // A phone number from one card finds the single backup set that holds it.
                search.searchPimItems("555-0101");
                Assert.Single(search);
                search.searchPimItems("nobody");
                Assert.Empty(search);
                // Two matches in one file still list its type once, with the type's folder.
                string set = Directory.GetDirectories(Path.Combine(device.Storage, "backups"))[0];
                // Each file holds two objects that both match "zed", to check that a type is
                // counted per file and not per object.
                File.WriteAllText(Path.Combine(set, "pb", "zed.vcf"), Ann.Replace("Ann", "Zed") + Bob.Replace("Bob", "Zed"));
                File.WriteAllText(Path.Combine(set, "cal", "zed.vcs"), Review.Replace("Budget", "Zed") + Review.Replace("Budget review", "Zed lunch"));
                search.searchPimItems("zed");
                backupDetails found = Assert.Single(search);
                // pb and cal appear once each, although four objects match.
                Assert.Equal(2, found.BackupType.Count);
                // Every listed type carries the path of the folder where the match was found.
                Assert.All(found.BackupType, type => Assert.NotNull(type._path));
            }
        }

        [Fact]
        public void Dialed_numbers_move_a_repeat_to_the_top()
        {
            // Mono has no RegistryKey.OpenRemoteBaseKey, which the list's constructor, ReadList and
            // SaveList use, so the list is made without its constructor and only its order is tested.
            Type type = typeof(backupList).Assembly.GetType("BTWUIExt.PhoneNumbersMRUList");
            // Creates the object without running any constructor, so its Collection<string> base
            // is unset until the next line invokes the base constructor on it.
            IList<string> list = (IList<string>)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            typeof(System.Collections.ObjectModel.Collection<string>).GetConstructor(Type.EmptyTypes).Invoke(list, null);
            MethodInfo add = type.GetMethod("AddItemtoList");
            // Adding 555-0100 again moves it to the front instead of adding a duplicate, so the
            // list reads newest first: 0100, 0102, 0101.
            foreach (string number in new[] { "555-0100", "555-0101", "555-0102", "555-0100" })
                add.Invoke(list, new object[] { number });
            Assert.Equal(new[] { "555-0100", "555-0102", "555-0101" }, list);
        }
    }
}
