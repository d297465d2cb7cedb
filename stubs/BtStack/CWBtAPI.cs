// Stand-in for the Bluetooth stack's native API (a driver, a radio and the stack's libraries), which
// is not rebuilt: plain state and folders that let wbtapiM.BTWConfig run. The remote device's memory
// is the folder named by the stand-in-only value "Storage" of the device's registry key; the
// stack's own windows are only recorded as trace lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

public partial class CWBtAPI
{
    public const int STATE_DISCONNECTED = 0, STATE_CONNECTING = 1, STATE_CONNECTED = 2, STATE_DISCONNECTING = 3;
    /// <summary>
    /// The stack's "error connecting" status, reported when a link cannot come up.
    /// </summary>
    public const int ERROR_CONNECTING = unchecked((int)0x81000181);

    /// <summary>
    /// Whether this computer has a Bluetooth radio at all; only a test's own call changes it.
    /// </summary>
    public static bool RadioPresent = true;
    private static bool radioEnabled = true;

    /// <summary>
    /// The Bluetooth version the stack implements.
    /// </summary>
    public static readonly Version StackVersion = new Version(2, 1);

    private readonly string deviceKey;
    private readonly Dictionary<string, int> serviceStates = new Dictionary<string, int>();

    public delegate void ServiceStateCallback(string service, int state, int status);

    /// <summary>
    /// Opens the stack for one remote device, whose key lies under the given registry path.
    /// </summary>
    public CWBtAPI(string deviceKey)
    {
        this.deviceKey = deviceKey;
    }

    /// <summary>
    /// The folder that holds the remote device's memory, or "" when the key names none.
    /// </summary>
    public string Storage
    {
        get
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(deviceKey))
                return key == null ? "" : (string)key.GetValue("Storage", "");
        }
    }

    public static bool RadioEnabled
    {
        get { return RadioPresent && radioEnabled; }
    }

    public static void EnableRadio(bool enable)
    {
        radioEnabled = enable;
        Trace.WriteLine("CWBtAPI: radio " + (enable ? "on" : "off"));
    }

    public int GetServiceState(string service)
    {
        lock (serviceStates)
        {
            int state;
            return serviceStates.TryGetValue(service, out state) ? state : STATE_DISCONNECTED;
        }
    }

    /// <summary>
    /// Starts connecting or disconnecting a service and returns at once. The state passes through
    /// CONNECTING or DISCONNECTING; a worker thread then sets the end state and calls back. With the
    /// radio off a connection falls back to DISCONNECTED with ERROR_CONNECTING.
    /// </summary>
    public void ChangeService(string service, bool connect, ServiceStateCallback callback)
    {
        lock (serviceStates)
            serviceStates[service] = connect ? STATE_CONNECTING : STATE_DISCONNECTING;
        ThreadPool.QueueUserWorkItem(delegate
        {
            bool up = connect && RadioEnabled;
            int state = up ? STATE_CONNECTED : STATE_DISCONNECTED;
            lock (serviceStates)
                serviceStates[service] = state;
            callback(service, state, connect && !up ? ERROR_CONNECTING : 0);
        });
    }

    /// <summary>
    /// The number of the call the phone is making, or "" when it is idle.
    /// </summary>
    public string ActiveCall = "";

    public bool Dial(string number)
    {
        if (!RadioEnabled || number.Length == 0)
            return false;
        ActiveCall = number;
        Trace.WriteLine("CWBtAPI: dialing " + number);
        return true;
    }

    public void HangUp()
    {
        Trace.WriteLine("CWBtAPI: hang up " + ActiveCall);
        ActiveCall = "";
    }

    /// <summary>
    /// The battery level a connected headset reports (the stand-in-only value "Battery" of the
    /// device key); 0 while no headset link is up.
    /// </summary>
    public uint BatteryLevel(string headsetService)
    {
        if (GetServiceState(headsetService) != STATE_CONNECTED)
            return 0;
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(deviceKey))
            return key == null ? 0 : Convert.ToUInt32(key.GetValue("Battery", 0));
    }

    /// <summary>
    /// The stack's own windows (help, wizards, property sheets) are not rebuilt: the request is
    /// recorded and succeeds.
    /// </summary>
    public bool ShowStackWindow(string window)
    {
        Trace.WriteLine("CWBtAPI: window requested: " + window);
        return true;
    }
}
