/*
 * Presents one paired remote device to a control panel. The constructor registers the instance in
 * a shared list and builds the stack wrapper for the device's registry key. Initialize then loads
 * the name, class, service list and per-device settings into fields, and getters and setters work
 * on those fields only. SaveMonoHeadsetConfig or SaveStereoHeadsetConfig writes the settings back
 * to the registry. Connect and disconnect requests go to the stack, which reports the outcome
 * later through a callback that forwards the status to the UI's delegate together with its
 * userData.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace wbtapiM
{
  /// <summary>
  /// One remote device as the control panel sees it: its services, their connections and its
  /// settings. Configuration lives under HKCU\Software\Talvalio\BTConfig; a paired device has the
  /// key Devices\&lt;address as 12 lowercase hex digits&gt; with Name, DevClass and Services.
  /// </summary>
  public partial class BTWConfig
  {
    /// <summary>
    /// Bit flags with distinct single bits, so several can be ORed into one mask and tested with
    /// &amp;.
    /// </summary>
    public const uint BTW_CLASS_CONTACT = 1;
    public const uint BTW_CLASS_EVENT = 4;
    public const uint BTW_CLASS_NOTE = 16;
    public const uint BTW_CLASS_EMAIL = 32;

    internal const string RootKey = "Software\\Talvalio\\BTConfig";

    /// <summary>
    /// Every live instance; the stack's callbacks name an instance by its index here.
    /// </summary>
    internal static ArrayList m_ConfigList = new ArrayList();

    /// <summary>
    /// The raw address; it is printed as at least 12 lowercase hex digits, so 0x0012AB34CD56
    /// becomes "0012ab34cd56" in the key, the trace lines and the fallback name.
    /// </summary>
    private readonly long m_bdAddr;
    private readonly string m_deviceKey;
    private readonly _OnServiceStatusChange m_onServiceStatusChange;
    private readonly object m_serviceUserData;
    private readonly _onDeviceChange m_onDeviceChange;
    private readonly object m_deviceUserData;
    private readonly CWBtAPI m_stack;

    /// <summary>
    /// These fields hold harmless defaults (empty name, class 0, no services, settings 0) until
    /// Initialize reads the registry; before that, every service check returns false and
    /// GetDeviceType returns unknown.
    /// </summary>
    private string m_deviceName = "";
    private uint m_devClass;
    private string[] m_services = new string[0];
    private bool m_trusted;
    private BTW_HEADSET_CONTACT_ACCESS m_contactAccess;
    private int m_defaultSkypeApplication;
    private int m_audioNotification;
    private int m_visualNotification;
    private int m_scmsSetting;
    /// <summary>
    /// Stays null until first read, so GetRootFolder can load it lazily.
    /// </summary>
    private string m_rootFolder;

    public BTWConfig(long bdAddr, _OnServiceStatusChange onServiceStatusChange, ref object serviceUserData, _onDeviceChange onDeviceChange, ref object deviceUserData)
    {
      m_bdAddr = bdAddr;
      // Builds the per-device path from the address, so two instances for the same address share
      // one key.
      m_deviceKey = RootKey + "\\Devices\\" + ((ulong)bdAddr).ToString("x12");
      m_onServiceStatusChange = onServiceStatusChange;
      m_serviceUserData = serviceUserData;
      m_onDeviceChange = onDeviceChange;
      m_deviceUserData = deviceUserData;
      // The stack wrapper is built before Initialize, so the window and connection methods use the
      // device key even when Initialize fails.
      m_stack = new CWBtAPI(m_deviceKey);
      // The instance joins the shared list here, even if Initialize later fails, and stays there
      // until Uninitialize removes it; removing an entry shifts the index of every later instance.
      lock (m_ConfigList)
        m_ConfigList.Add(this);
    }

    /// <summary>
    /// Opens the stack and reads the paired device's key.
    /// </summary>
    public BTW_CONFIG_RETCODE Initialize()
    {
      ODS(false, "+BTWConfig.Initialize " + m_deviceKey);
      // The radio is checked before the registry, so a missing adapter reports a stack failure
      // even for an unpaired device.
      if (!CWBtAPI.RadioPresent)
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_START_STACK;
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_deviceKey))
      {
        if (key == null)
          return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_DEVICE_NOT_PAIRED;
        // A device with no stored Name is shown by its address in hex.
        m_deviceName = (string)key.GetValue("Name", ((ulong)m_bdAddr).ToString("x12"));
        m_devClass = Convert.ToUInt32(key.GetValue("DevClass", 0));
        // Services must be a multi-string value; any other stored type makes this cast throw, and
        // a missing value leaves the list empty.
        m_services = (string[])key.GetValue("Services", new string[0]);
        // Any non-zero Trusted value counts as trusted.
        m_trusted = Convert.ToInt32(key.GetValue("Trusted", 0)) != 0;
        m_contactAccess = (BTW_HEADSET_CONTACT_ACCESS)Convert.ToInt32(key.GetValue("ContactAccess", 0));
        m_defaultSkypeApplication = Convert.ToInt32(key.GetValue("DefaultSkypeApplication", 0));
        m_audioNotification = Convert.ToInt32(key.GetValue("AudioNotification", 0));
        m_visualNotification = Convert.ToInt32(key.GetValue("VisualNotification", 0));
        m_scmsSetting = Convert.ToInt32(key.GetValue("SCMSSetting", 0));
      }
      ODS(false, "-BTWConfig.Initialize " + m_deviceName);
      return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
    }

    public void Uninitialize()
    {
      ODS(false, "BTWConfig.Uninitialize " + m_deviceKey);
      // Locks the same list object as the constructor, so adding and removing entries from
      // different threads cannot interleave.
      lock (m_ConfigList)
        m_ConfigList.Remove(this);
    }

    /// <summary>
    /// Writes a trace line; bDebugger marks an error.
    /// </summary>
    public void ODS(bool bDebugger, string strMessage)
    {
      // Every line carries the device address, so traces from several instances can be told apart;
      // error lines start with "**** ".
      Trace.WriteLine((bDebugger ? "**** " : "") + "wbtapiM:BTWConfig<" + ((ulong)m_bdAddr).ToString("x12") + "> " + strMessage);
    }

    /// <summary>
    /// Opens the key read-only and closes it at once; a missing key and a missing value both give
    /// the fallback.
    /// </summary>
    private static object ReadSetting(string subKey, string name, object fallback)
    {
      using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RootKey + "\\" + subKey))
        return key == null ? fallback : key.GetValue(name, fallback);
    }

    /// <summary>
    /// CreateSubKey opens the key or creates it, so the first write creates the subkey under
    /// RootKey.
    /// </summary>
    private static void WriteSetting(string subKey, string name, object value)
    {
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RootKey + "\\" + subKey))
        key.SetValue(name, value);
    }

    #region The device

    public string getDeviceName()
    {
      return m_deviceName;
    }

    public string getComputerName()
    {
      // Reports this computer's name; it does not come from the device or the registry.
      return Environment.MachineName;
    }

    /// <summary>
    /// Maps the class of device (major class in bits 8-12, minor class in bits 2-7) to a kind.
    /// </summary>
    public BTW_DEVICE_TYPE GetDeviceType()
    {
      // Worked example: class 0x240404 gives major (0x2404 & 0x1F) = 4 and minor (0x90101 & 0x3F)
      // = 1, which leads to the headset branch.
      uint major = (m_devClass >> 8) & 0x1F;
      uint minor = (m_devClass >> 2) & 0x3F;
      switch (major)
      {
        // Major 1: minors 4 and 5 count as a handheld, every other minor as a computer.
        case 1:
          return (minor == 4 || minor == 5) ? BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA : BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER;
        // Major 2: minors 4 and 5 count as a modem, every other minor as a phone.
        case 2:
          return (minor == 4 || minor == 5) ? BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM : BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE;
        case 4:
          switch (minor)
          {
            case 1:
            case 2:
              // A headset that also lists the stereo audio service is reported as universal;
              // otherwise it is mono.
              return isAudioSinkInstalled() ? BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET : BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET;
            case 6:
            case 7:
            case 8:
              return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET;
            case 5:
            case 10:
              return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_HI_FI_AUDIO;
            case 13:
              return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA;
          }
          // Any other audio minor falls through to unknown.
          break;
        case 5:
          // Tested in this order, class 0x580 (minor 0x20) is a mouse, 0x540 (minor 0x10) is a
          // keyboard, and the combined 0x5C0 (minor 0x30) fails the first test and is reported as
          // a keyboard.
          if ((minor & 0x30) == 0x20)
            return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MOUSE;
          if ((minor & 0x10) != 0)
            return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_KEYBOARD;
          break;
        case 6:
          // Bit 0x20 is tested before bit 0x08, so a class carrying both bits is reported as a
          // printer.
          if ((minor & 0x20) != 0)
            return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PRINTER;
          if ((minor & 0x08) != 0)
            return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA;
          break;
      }
      return BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNKNOWN;
    }

    /// <summary>
    /// Non-zero when the stack implements at least that Bluetooth version.
    /// </summary>
    public int BTIsVersionPresent(int major, int minor)
    {
      // Returns 1 or 0 rather than a bool. Negative arguments make the Version constructor throw.
      return CWBtAPI.StackVersion >= new Version(major, minor) ? 1 : 0;
    }

    public bool IsDeviceTrusted()
    {
      return m_trusted;
    }

    public void SetDeviceTrust(bool trusted)
    {
      // Changes only the field; the registry sees it after SaveMonoHeadsetConfig or
      // SaveStereoHeadsetConfig.
      m_trusted = trusted;
    }

    public bool IsBTAdapterEnabled()
    {
      return CWBtAPI.RadioPresent;
    }

    public bool IsDeviceEnabled()
    {
      return CWBtAPI.RadioEnabled;
    }

    public void BluetoothEnableRadio(bool enable)
    {
      CWBtAPI.EnableRadio(enable);
    }

    public uint GapGetBatteryLevel()
    {
      // Zero from the headset service is read as no level, and the stereo audio service is asked
      // instead; zero from both is returned as is.
      uint level = m_stack.BatteryLevel(ServiceHeadset);
      return level != 0 ? level : m_stack.BatteryLevel(ServiceAudioSink);
    }

    /// <summary>
    /// Fixed English captions; the device and the stack do not change them.
    /// </summary>
    public string GetAddaBluetoothDeviceString() { return "Add a Bluetooth Device"; }
    public string GetShowBluetoothDevicesString() { return "Show Bluetooth Devices"; }
    public string GetOpenBluetoothSettingsString() { return "Open Bluetooth Settings"; }
    public string GetTurnBluetoothAdapterOnString() { return "Turn Adapter On"; }
    public string GetTurnBluetoothAdapterOffString() { return "Turn Adapter Off"; }

    #endregion

    #region Services and connections

    // Service names as the device key's Services value lists them.
    internal const string ServiceAudioSink = "AudioSink", ServiceAudioSource = "AudioSource", ServiceBIP = "BIP",
      ServiceDialup = "DialUp", ServiceFTP = "FTP", ServiceHandsFree = "HandsFree", ServiceHeadset = "Headset",
      ServiceAG = "HeadsetAudioGateway", ServiceOPP = "OPP", ServicePIMSync = "PIMSync", ServiceSyncML = "SyncML",
      ServiceVDPSource = "VDPSource";

    private bool IsInstalled(string service)
    {
      // Names match case-insensitively, so "audiosink" in the registry counts as AudioSink.
      return Array.Exists(m_services, s => string.Equals(s, service, StringComparison.OrdinalIgnoreCase));
    }

    public bool isAudioSinkInstalled() { return IsInstalled(ServiceAudioSink); }
    public bool isAudioSourceInstalled() { return IsInstalled(ServiceAudioSource); }
    public bool isBIPInstalled() { return IsInstalled(ServiceBIP); }
    public bool isDialupInstalled() { return IsInstalled(ServiceDialup); }
    public bool isFTPInstalled() { return IsInstalled(ServiceFTP); }
    public bool isHandsFreeInstalled() { return IsInstalled(ServiceHandsFree); }
    public bool isHeadsetAudioGatewayInstalled() { return IsInstalled(ServiceAG); }
    public bool isHeadsetInstalled() { return IsInstalled(ServiceHeadset); }
    public bool isOPPInstalled() { return IsInstalled(ServiceOPP); }
    public bool isPIMSyncInstalled() { return IsInstalled(ServicePIMSync); }
    public bool isSyncMLInstalled() { return IsInstalled(ServiceSyncML); }
    public bool isVDPSourceInstalled() { return IsInstalled(ServiceVDPSource); }

    private BTW_ITEM_STATE State(string service)
    {
      // Passes the stack's integer through to the enum with no range check, so values outside the
      // enum stay as bare numbers.
      return (BTW_ITEM_STATE)m_stack.GetServiceState(service);
    }

    public BTW_ITEM_STATE getAGServiceState() { return State(ServiceAG); }
    public BTW_ITEM_STATE getAudioSourceState() { return State(ServiceAudioSource); }
    public BTW_ITEM_STATE getDialupConnectionState() { return State(ServiceDialup); }
    public BTW_ITEM_STATE getHeadsetServiceState() { return State(ServiceHeadset); }
    public BTW_ITEM_STATE getStereoHeadsetServiceState() { return State(ServiceAudioSink); }
    public BTW_ITEM_STATE getVDPSourceState() { return State(ServiceVDPSource); }

    /// <summary>
    /// Starts connecting or disconnecting one service; the end state comes through
    /// HSPStateChangeCallback. A service the device lacks is an invalid parameter; with the radio
    /// off the connect still starts, and the callback reports that it could not come up.
    /// </summary>
    private BTW_CONFIG_RETCODE ChangeService(string service, bool connect, bool installed)
    {
      // Traced before the check, so rejected requests also show up in the trace.
      ODS(false, (connect ? "BTWConfig.Connect " : "BTWConfig.Disconnect ") + service);
      if (!installed)
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_INVALID_PARAM;
      // Passes this instance's callback, so every state change for this device comes back to
      // HSPStateChangeCallback; SUCCESS means only that the request was handed to the stack.
      m_stack.ChangeService(service, connect, HSPStateChangeCallback);
      return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
    }

    /// <summary>
    /// The stack reports a service's new state (on its own thread); the UI hears of it with its
    /// userData.
    /// </summary>
    private void HSPStateChangeCallback(string service, int state, int lStatus)
    {
      // A non-zero lStatus is traced as an error; the state itself is only traced.
      ODS(lStatus != 0, "BTWConfig.HSPStateChangeCallback " + service + " state " + state + " status 0x" + lStatus.ToString("X"));
      if (m_onServiceStatusChange != null)
        m_onServiceStatusChange(m_bdAddr, m_serviceUserData, lStatus);
    }

    private bool HasMonoHeadset()
    {
      // Either service is enough to allow the mono headset calls, although the connection always
      // uses the Headset service.
      return isHeadsetInstalled() || isHandsFreeInstalled();
    }

    public BTW_CONFIG_RETCODE ConnectStereoHeadset() { return ChangeService(ServiceAudioSink, true, isAudioSinkInstalled()); }
    public BTW_CONFIG_RETCODE DisconnectStereoHeadset() { return ChangeService(ServiceAudioSink, false, isAudioSinkInstalled()); }
    public BTW_CONFIG_RETCODE ConnectMonoHeadset() { return ChangeService(ServiceHeadset, true, HasMonoHeadset()); }
    public BTW_CONFIG_RETCODE DisconnectMonoHeadset() { return ChangeService(ServiceHeadset, false, HasMonoHeadset()); }
    public BTW_CONFIG_RETCODE ConnectAudioSource() { return ChangeService(ServiceAudioSource, true, isAudioSourceInstalled()); }
    public BTW_CONFIG_RETCODE DisconnectAudioSource() { return ChangeService(ServiceAudioSource, false, isAudioSourceInstalled()); }
    public BTW_CONFIG_RETCODE ConnectVDPSource() { return ChangeService(ServiceVDPSource, true, isVDPSourceInstalled()); }
    public BTW_CONFIG_RETCODE DisconnectVDPSource() { return ChangeService(ServiceVDPSource, false, isVDPSourceInstalled()); }
    public BTW_CONFIG_RETCODE ConnectToInternet() { return ChangeService(ServiceDialup, true, isDialupInstalled()); }
    public BTW_CONFIG_RETCODE DisconnectFromInternet() { return ChangeService(ServiceDialup, false, isDialupInstalled()); }
    public BTW_CONFIG_RETCODE StartComputerSpeakerPhone() { return ChangeService(ServiceAG, true, isHeadsetAudioGatewayInstalled()); }
    public BTW_CONFIG_RETCODE StopComputerSpeakerPhone() { return ChangeService(ServiceAG, false, isHeadsetAudioGatewayInstalled()); }

    /// <summary>
    /// dial 1 dials the number through the phone; ("", 0) hangs up.
    /// </summary>
    public BTW_CONFIG_RETCODE DialNumber(string number, int dial)
    {
      ODS(false, "BTWConfig.DialNumber " + number + " " + dial);
      // Any dial value other than 0 dials. A hang-up ignores the number and needs no dial-up
      // service.
      if (dial == 0)
      {
        m_stack.HangUp();
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
      }
      if (!isDialupInstalled())
        return BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_CONNECT_TO_DUN;
      // Unlike ChangeService, the dial result is reported synchronously as success or connection
      // failure.
      return m_stack.Dial(number) ? BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS : BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_CONNECTION_FAILED;
    }

    #endregion

    #region Per-device settings

    public BTW_HEADSET_CONTACT_ACCESS GetContactAccess() { return m_contactAccess; }
    /// <summary>
    /// These setters change only the fields; nothing reaches the registry until one of the Save
    /// methods runs.
    /// </summary>
    public void SetContactAccess(BTW_HEADSET_CONTACT_ACCESS access) { m_contactAccess = access; }
    public int GetDefaultSkypeApplication() { return m_defaultSkypeApplication; }
    public void SetDefaultSkypeApplication(int application) { m_defaultSkypeApplication = application; }
    public int GetAudioNotification() { return m_audioNotification; }
    public void SetAudioNotification(int notification) { m_audioNotification = notification; }
    public int GetVisualNotification() { return m_visualNotification; }
    public void SetVisualNotification(int notification) { m_visualNotification = notification; }
    public int GetSCMSSetting() { return m_scmsSetting; }
    public void SetSCMSSetting(int setting) { m_scmsSetting = setting; }

    /// <summary>
    /// Content protection applies to a device that plays stereo audio.
    /// </summary>
    public int IsSCMSVisible()
    {
      // Returns 1 or 0 for the UI, keyed only on the stereo audio service being listed.
      return isAudioSinkInstalled() ? 1 : 0;
    }

    public void SaveMonoHeadsetConfig()
    {
      // CreateSubKey re-creates the device key if it was removed, so saving always succeeds in
      // writing. Every value is written as a DWord, which matches how Initialize reads them back.
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_deviceKey))
      {
        key.SetValue("Trusted", m_trusted ? 1 : 0, RegistryValueKind.DWord);
        key.SetValue("ContactAccess", (int)m_contactAccess, RegistryValueKind.DWord);
        key.SetValue("DefaultSkypeApplication", m_defaultSkypeApplication, RegistryValueKind.DWord);
        key.SetValue("AudioNotification", m_audioNotification, RegistryValueKind.DWord);
        key.SetValue("VisualNotification", m_visualNotification, RegistryValueKind.DWord);
      }
    }

    public void SaveStereoHeadsetConfig()
    {
      // Stereo saving writes every mono value first, then adds SCMSSetting, which the mono save
      // leaves untouched.
      SaveMonoHeadsetConfig();
      using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_deviceKey))
        key.SetValue("SCMSSetting", m_scmsSetting, RegistryValueKind.DWord);
    }

    /// <summary>
    /// The folder received files go to: FileExchange\RootFolder, else "Bluetooth Exchange Folder"
    /// in the user's documents.
    /// </summary>
    public void ReadFileExchangeSettings()
    {
      // The stored value must be a string; another stored type makes this cast throw.
      m_rootFolder = (string)ReadSetting("FileExchange", "RootFolder",
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Bluetooth Exchange Folder"));
    }

    public void WriteFileExchangeSettings()
    {
      // Goes through GetRootFolder, so with nothing read yet it loads the stored or default folder
      // and writes that back, which creates the value.
      WriteSetting("FileExchange", "RootFolder", GetRootFolder());
    }

    public string GetRootFolder()
    {
      // Setting the folder to null makes the next call read it from the registry again.
      if (m_rootFolder == null)
        ReadFileExchangeSettings();
      return m_rootFolder;
    }

    public void SetRootFolder(string folder)
    {
      // Only the field changes; WriteFileExchangeSettings stores it.
      m_rootFolder = folder;
    }

    #endregion

    #region The stack's own windows

    /// <summary>
    /// Each call hands the stack a description of the window to open, and device-specific windows
    /// include the name read by Initialize.
    /// </summary>
    public void ConnectToAnotherDevice() { m_stack.ShowStackWindow("add Bluetooth device wizard"); }
    public void ConfigureModem() { m_stack.ShowStackWindow("modem configuration of " + m_deviceName); }
    public void BrowseDeviceFiles() { m_stack.ShowStackWindow("file browser of " + m_deviceName); }
    public void ShowHelp() { m_stack.ShowStackWindow("help"); }
    public void ShowPrinterProperties() { m_stack.ShowStackWindow("printer properties of " + m_deviceName); }

    #endregion
  }
}
