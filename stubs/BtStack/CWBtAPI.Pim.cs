// Stand-in for the stack's object transfer and PIM sync engine: the remote device's stores are the
// sub-folders pb (contacts), cal (calendar), notes and email of its storage folder, one file an
// object; the PC side of a sync is a plain folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

public partial class CWBtAPI
{
    public const int SYNC_TO_PC = 1, SYNC_TO_DEVICE = 2;

    public delegate void SyncObjectCallback(int current, int total, string objectName, int action);

    /// <summary>
    /// The device answers when the radio is on and its memory is there.
    /// </summary>
    public bool Reachable
    {
        get { return RadioEnabled && Storage.Length > 0 && Directory.Exists(Storage); }
    }

    public bool HasStore(string store)
    {
        return Reachable && Directory.Exists(Path.Combine(Storage, store));
    }

    /// <summary>
    /// The objects of one store, as the paths of their files, in name order.
    /// </summary>
    public string[] ReadObjects(string store)
    {
        string[] files = HasStore(store) ? Directory.GetFiles(Path.Combine(Storage, store)) : new string[0];
        Array.Sort(files, StringComparer.Ordinal);
        return files;
    }

    public void WriteObject(string store, string name, byte[] data)
    {
        string folder = Path.Combine(Storage, store);
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, name), data);
    }

    /// <summary>
    /// Merges one store with a PC folder: each object only one side has is copied to the other,
    /// with a callback per object; stops early once aborted() says so. Returns the objects copied.
    /// </summary>
    public int Synchronize(string store, string pcFolder, SyncObjectCallback onObject, Func<bool> aborted)
    {
        string deviceFolder = Path.Combine(Storage, store);
        Directory.CreateDirectory(deviceFolder);
        Directory.CreateDirectory(pcFolder);
        List<string[]> copies = new List<string[]>();
        foreach (string file in Directory.GetFiles(deviceFolder))
            if (!File.Exists(Path.Combine(pcFolder, Path.GetFileName(file))))
                copies.Add(new[] { file, pcFolder });
        foreach (string file in Directory.GetFiles(pcFolder))
            if (!File.Exists(Path.Combine(deviceFolder, Path.GetFileName(file))))
                copies.Add(new[] { file, deviceFolder });
        for (int i = 0; i < copies.Count; i++)
        {
            if (aborted())
                return i;
            string name = Path.GetFileName(copies[i][0]);
            File.Copy(copies[i][0], Path.Combine(copies[i][1], name));
            onObject(i + 1, copies.Count, name, copies[i][1] == pcFolder ? SYNC_TO_PC : SYNC_TO_DEVICE);
        }
        return copies.Count;
    }

    private static int drops;

    /// <summary>
    /// Stands for the stack's converter of dropped PIM data: writes the bytes of one drop to one
    /// file in a temp folder, .vcf for a known format and .dat for format 0 (unknown), and returns
    /// the file's path.
    /// </summary>
    public static string SaveDropToFile(uint format, byte[] data)
    {
        string folder = Path.Combine(Path.GetTempPath(), "BTWDrop");
        Directory.CreateDirectory(folder);
        string extension = format == 0 ? ".dat" : ".vcf";
        string file = Path.Combine(folder, "drop" + Interlocked.Increment(ref drops) + "_" + DateTime.Now.Ticks + extension);
        File.WriteAllBytes(file, data);
        return file;
    }
}
