using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using wbtapiM;

// Drives BTWConfig job by job for a phone that this program pairs itself: it writes the device's
// registry key and a storage folder that stands for the phone's memory, as the stack would.
class Program
{
    const long Phone = 0x0016cb001122;
    const string DeviceKey = "Software\\Talvalio\\BTConfig\\Devices\\0016cb001122";
    static readonly AutoResetEvent statusChanged = new AutoResetEvent(false);

    static void OnServiceStatusChange(long bda, object userData, int lStatus)
    {
        Console.WriteLine("  status callback: device " + bda.ToString("x12") + ", userData " + userData + ", status 0x" + lStatus.ToString("X"));
        statusChanged.Set();
    }

    static void OnDeviceChange(object userData)
    {
        Console.WriteLine("  device changed, userData " + userData);
    }

    static BTWConfig Open(long address)
    {
        object context = "example window";
        return new BTWConfig(address, OnServiceStatusChange, ref context, OnDeviceChange, ref context);
    }

    static void Main()
    {
        string storage = Path.Combine(Path.GetTempPath(), "wbtapiM-example-phone");
        Directory.CreateDirectory(storage);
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

        Console.WriteLine("ConnectMonoHeadset: " + config.ConnectMonoHeadset() + ", state now " + config.getHeadsetServiceState());
        statusChanged.WaitOne(10000);
        Console.WriteLine("  headset state: " + config.getHeadsetServiceState());
        Console.WriteLine("DisconnectMonoHeadset: " + config.DisconnectMonoHeadset() + ", state now " + config.getHeadsetServiceState());
        statusChanged.WaitOne(10000);
        Console.WriteLine("  headset state: " + config.getHeadsetServiceState());

        Console.WriteLine("DialNumber(\"5551234\", 1): " + config.DialNumber("5551234", 1));
        Console.WriteLine("DialNumber(\"\", 0): " + config.DialNumber("", 0));

        config.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS_ALONG_WITH_DISPLAY_NAME);
        config.SetDeviceTrust(true);
        config.SaveMonoHeadsetConfig();
        config.Uninitialize();
        BTWConfig again = Open(Phone);
        again.Initialize();
        Console.WriteLine("read back by a new BTWConfig: contact access " + again.GetContactAccess() + ", trusted " + again.IsDeviceTrusted());
        again.Uninitialize();

        BTWConfig stranger = Open(0x00aabbccddee);
        Console.WriteLine("unpaired 00aabbccddee: " + stranger.Initialize());
        stranger.Uninitialize();
    }
}
