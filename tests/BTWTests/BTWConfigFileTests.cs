/*
 * Tests BTWConfig's file calls against the paired device's storage folder: pushing files to its
 * inbox, numbered folder listing under files, and sending files into a chosen folder. List and
 * Send turn callback-based calls into blocking ones by waiting up to 10 seconds on an event. They
 * also check that the caller's userData reaches the callback as the same object.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using wbtapiM;
using Xunit;

namespace BTWTests
{
    [Collection("Stack")]
    public class BTWConfigFileTests
    {
        const uint Phone = 0x5A020C;

        /// <summary>
        /// Each file's content is its own name, so a copy found on the device can be matched to its
        /// source by content.
        /// </summary>
        static string Outgoing(PairedDevice device, string name)
        {
            string file = Path.Combine(device.Storage, "out", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, name);
            return file;
        }

        [Fact]
        public void SendFileToDevice_pushes_each_quoted_file_into_the_inbox()
        {
            using (PairedDevice device = new PairedDevice(Phone, "OPP"))
            {
                string a = Outgoing(device, "a b.txt"), c = Outgoing(device, "c.txt");
                // Every path is quoted and followed by a space, so "a b.txt" arrives as one file
                // despite its space.
                device.Open().SendFileToDevice("\"" + a + "\" \"" + c + "\" ");
                Assert.Equal("a b.txt", File.ReadAllText(Path.Combine(device.Storage, "inbox", "a b.txt")));
                Assert.Equal("c.txt", File.ReadAllText(Path.Combine(device.Storage, "inbox", "c.txt")));
            }
        }

        // Lists one folder the way the destination page does, waiting for its refresh callback.
        static ArrayList[] List(BTWConfig config, uint folderID, object userData)
        {
            ArrayList[] result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The immediate return only says the listing started. The callback must echo the
            // requested folder ID and the same userData object.
            Assert.Equal(BTW_CONFIG_RETCODE.BTW_CONFIG_SUCCESS, config.GetFolderEnumeration(folderID, (b, current, ids, names, u) =>
            {
                Assert.Equal(folderID, current);
                Assert.Same(userData, u);
                result = new[] { ids, names };
                done.Set();
            }, userData));
            Assert.True(done.WaitOne(10000));
            return result;
        }

        [Fact]
        public void Folder_listing_numbers_each_folder_and_keeps_the_numbers()
        {
            using (PairedDevice device = new PairedDevice(Phone, "FTP"))
            {
                Directory.CreateDirectory(Path.Combine(device.Storage, "files", "Music", "Rock"));
                Directory.CreateDirectory(Path.Combine(device.Storage, "files", "Pictures"));
                BTWConfig config = device.Open();
                object node = new object();
                // 0xFFFFFFFF lists the top of the files folder; ids and names are parallel, so
                // root[0][0] is Music's ID.
                ArrayList[] root = List(config, 0xFFFFFFFF, node);
                Assert.Equal(new object[] { "Music", "Pictures" }, root[1].ToArray());
                ArrayList[] music = List(config, Convert.ToUInt32(root[0][0]), node);
                Assert.Equal(new object[] { "Rock" }, music[1].ToArray());
                // Listing the root again gives the same IDs, so folder numbers stay fixed for the
                // instance.
                Assert.Equal(root[0].ToArray(), List(config, 0xFFFFFFFF, node)[0].ToArray());
                // Rock has no subfolders, so its name list is empty.
                Assert.Empty(List(config, Convert.ToUInt32(music[0][0]), node)[1]);
            }
        }

        static int Send(BTWConfig config, uint folderID, params string[] files)
        {
            int error = -1;
            object page = new object();
            ManualResetEvent done = new ManualResetEvent(false);
            config.SendFilesToDestination(folderID, new ArrayList(files), (b, e, u) =>
            {
                Assert.Same(page, u);
                error = e;
                done.Set();
            }, page);
            Assert.True(done.WaitOne(10000));
            return error;
        }

        [Fact]
        public void SendFilesToDestination_puts_the_files_into_the_folder_and_reports_a_missing_one()
        {
            using (PairedDevice device = new PairedDevice(Phone, "FTP"))
            {
                Directory.CreateDirectory(Path.Combine(device.Storage, "files", "Music"));
                BTWConfig config = device.Open();
                uint music = Convert.ToUInt32(List(config, 0xFFFFFFFF, null)[0][0]);
                string song = Outgoing(device, "song.mp3");
                Assert.Equal(0, Send(config, music, song));
                Assert.True(File.Exists(Path.Combine(device.Storage, "files", "Music", "song.mp3")));
                // 0xFFFFFFFF as destination puts the file straight into the files folder.
                Assert.Equal(0, Send(config, 0xFFFFFFFF, song));
                Assert.True(File.Exists(Path.Combine(device.Storage, "files", "song.mp3")));
                // A missing source file is reported as a nonzero error through the callback, not
                // by an exception.
                Assert.NotEqual(0, Send(config, music, Path.Combine(device.Storage, "missing.mp3")));
            }
        }
    }
}
