/*
 * Runs the main WPF window for one paired Bluetooth device, whose hex address comes from
 * App.m_sdeviceAddr. The constructor creates a BTWConfig for that address, which is the link to
 * the Bluetooth stack. It ends the application early if initialization fails or if the device is a
 * keyboard, mouse or printer. Otherwise it builds the window in a fixed order: MRU phone numbers,
 * localized strings, per-type captions and hyperlinks, icons, saved settings, which operations are
 * visible, connection state, the file-exchange folder and final layout. Click, drag-drop and Apply
 * handlers then call BTWConfig, while stack callbacks and two System.Timers.Timer instances queue
 * UISetDeviceState and error messages onto the UI dispatcher. Window position and size are kept
 * per device address under the current user's registry and written when the window closes.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Timers;
using System.Threading;
using wbtapiM;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BTWUIExt
{
    /// <summary>
    /// Interaction logic for mainwindow.xaml
    /// </summary>
    public partial class mainWindow : System.Windows.Window
    {
#region  Internal Data...
        /// <summary>
        /// Most-recently-dialed numbers. RefreshPhoneMRUCombo copies them into
        /// comboLastDialedNumbers in list order, and onClickDialNumber adds a number and saves the
        /// list only after DialNumber reports success.
        /// </summary>
        PhoneNumbersMRUList m_phoneNumberList = new PhoneNumbersMRUList();

        //  Window config constants...
        private string strWindowPosSubKey = @"Software\Talvalio\BTConfig\General\UIConfig\";
        /// <summary>
        /// Value names stored under strWindowPosSubKey plus the device address, so each device
        /// keeps its own window geometry. SetMainWindowSizeAndPos and SaveMainWindowSizeAndPos must
        /// use the same five names, or a saved value is never found again.
        /// </summary>
        private string strLeftValueName = "Left";
        private string strTopValueName = "Top";
        private string strWidthValueName = "Width";
        private string strHeightValueName = "Height";
        private string strWindowStateValueName = "WindowState";

        /// <summary>
        /// Win32 import used by onClickComputer. It fills the StringBuilder and returns the number
        /// of characters written, and that count is then used to cut the buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetWindowsDirectory")]
        private static extern int GetWindowsDirectory(StringBuilder sb, int maxChars);

        /// <summary>
        /// Written on the stack-callback thread by OnServiceStatusChangeInt, then read and cleared
        /// by UIShowMessage on the UI thread. It chooses which of two error texts is shown. After
        /// each use it returns to false, so the next message falls back to the generic text unless
        /// the callback sets it again.
        /// </summary>
        bool m_fShowMessageFromBtrez = false; // this flag is false if error message in UIShowMessage() is from BTConfig dll

        // data for checking drag/drop allowed...
        allowedDragDropDataTypes m_allowedDataTypes = new allowedDragDropDataTypes();

        // Redererence to Bluetooth Wizard Configuration component...
        long m_mybdAddr = 0;
        /// <summary>
        /// Link to the stack for this one device. It is published through App.m_btwConfig only
        /// after Initialize succeeds. Uninitialize is called on each early exit from the
        /// constructor and again in the Closed handler.
        /// </summary>
        BTWConfig m_btwConfig = null;

        // Utility functions...
        wbtOSUtils m_wbtosUtils = new wbtOSUtils();

        // Animation data...
        System.Timers.Timer m_animationTimer = new System.Timers.Timer();
        /// <summary>
        /// Frame number of the bt_logo animation. UISetDeviceState resets it to 1 when a connect or
        /// disconnect starts, and TimerDelegate advances it on each 200 ms tick, wrapping after
        /// frame 20.
        /// </summary>
        int m_nElapsedCount = 0;

        // Headset Battery level Test
        System.Timers.Timer m_headsetTimer = new System.Timers.Timer();
        /// <summary>
        /// Counts consecutive battery polls that returned 0. Below 10 the one-second retry timer
        /// keeps running, at 10 it is stopped, and any nonzero reading resets the count to 0.
        /// </summary>
        int m_nElapsedCountHS = 0;
        /// <summary>
        /// Becomes true once the five battery bitmaps have been extracted to the Resources folder,
        /// so later battery polls reuse those files instead of extracting them again.
        /// </summary>
        bool m_bIconHSInitialized = false;

        // Radio Status
        public bool m_bBluetoothRadioStatus = false;

        // launch authorize window
        public bool m_bIsDeviceTrusted = false;

        // Localized strings
        public string m_strAddaBluetoothDevice = "";
        /// <summary>
        /// Empty until LoadLocalizedStrings fills them from BTWConfig, so any code that shows them
        /// must run after that call in the constructor.
        /// </summary>
        public string m_strShowBluetoothDevices = "";
        public string m_strOpenBluetoothSettings = "";
        /// <summary>
        /// This pair is swapped onto txtTurnAdapterOnOff. The link always names the action a click
        /// will take, so a radio that is on shows the turn-off text.
        /// </summary>
        public string m_strTurnBluetoothAdapterOn = "";
        public string m_strTurnBluetoothAdapterOff = "";

#endregion

#region  Initialization/uninitialization code..
        /// <summary>
        /// Builds the window for the device in App.m_sdeviceAddr. The setup calls after the
        /// device-type checks depend on their order. LoadLocalizedStrings fills the adapter texts
        /// that UICustomizeForDeviceType shows. UICustomizeForDeviceType sets m_bIsDeviceTrusted,
        /// which UISetConfigState reads. UISetDeviceOperations collapses the items and expanders
        /// that UISetDeviceState and UIPresentationUpdate test afterwards. The saved geometry is
        /// applied last.
        /// </summary>
        public mainWindow()
        {
            InitializeComponent();

            // Both timers raise Elapsed on thread-pool threads, so their handlers only queue work
            // on the dispatcher. They stay disabled until UISetDeviceState starts them.
            m_animationTimer.Enabled = false;
            m_animationTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            m_headsetTimer.Enabled = false;
            m_headsetTimer.Elapsed += new ElapsedEventHandler(OnHeadsetTimedEvent);
            m_nElapsedCountHS = 0;
            m_bIconHSInitialized = false;

            // The address text is read as hex, so "00A0C9F1E2D3" gives 0x00A0C9F1E2D3. Parsing
            // into ulong and then casting, which is unchecked by default, keeps all 64 bits: a
            // value above long.MaxValue becomes negative instead of failing. Text that is not
            // valid hex throws here, before any stack work starts.
            m_mybdAddr = (long)ulong.Parse(App.m_sdeviceAddr, System.Globalization.NumberStyles.AllowHexSpecifier);

            // Starts with nothing selected. onSelectionChanged keeps it that way, because each
            // list item handles its own clicks.
            oplist.SelectedIndex = -1;

            // The window itself is the callback context for both callbacks. OnServiceStatusChange
            // gets it back as userData and casts it to mainWindow, so this must be the window
            // object and not some other value.
            object btwContext = this;

            m_btwConfig = new BTWConfig(m_mybdAddr,
                new _OnServiceStatusChange(OnServiceStatusChange), ref btwContext,
                new _onDeviceChange(onDeviceStatusChange), ref btwContext);

            // Nothing else may use m_btwConfig unless this returns SUCCESS. Each failure code
            // below gets its own message box, and all of them lead to Uninitialize and shutdown.
            BTW_CONFIG_RETCODE retCode = m_btwConfig.Initialize();
            if (retCode != BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS)
            {
                // UNABLE_TO_START_STACK and DEVICE_NOT_PAIRED get specific texts with an
                // information icon. Any other failure code gets the general initialization error
                // with a warning icon.
                if (retCode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_START_STACK)
                {
                    System.Windows.Forms.MessageBox.Show(App.GetString(App.BTWUIExtResourceIDS.stringNoRadio),
                        App.GetString(App.BTWUIExtResourceIDS.stringGeneralMessageCaption),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else if (retCode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_DEVICE_NOT_PAIRED)
                {
                    System.Windows.Forms.MessageBox.Show(App.GetString(App.BTWUIExtResourceIDS.stringDeviceNotPaired),
                        App.GetString(App.BTWUIExtResourceIDS.stringGeneralMessageCaption),
                        System.Windows.Forms.MessageBoxButtons.OK, 
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(App.GetString(App.BTWUIExtResourceIDS.stringGeneralInitError),
                        App.GetString(App.BTWUIExtResourceIDS.stringGeneralMessageCaption),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                }

                // The stack is released before Shutdown, because the Closed handler that would
                // otherwise release it is only attached further down and never runs on this path.
                m_btwConfig.Uninitialize();

                // Shutdown only asks the application to end; it does not stop this constructor.
                // The return that follows keeps the setup steps from running against an
                // uninitialized BTWConfig.
                System.Windows.Application.Current.Shutdown();

                return;
            }
            // Other parts of the program reach the stack through this static only after
            // initialization has succeeded.
            App.m_btwConfig = m_btwConfig;


            // The device type decides whether a window is shown at all. The same GetDeviceType
            // call is repeated by later setup steps and handlers instead of being cached.
            BTW_DEVICE_TYPE nttype = m_btwConfig.GetDeviceType();
            m_btwConfig.ODS(false, "Device Type = " + nttype);

            // Keyboard, mouse and printer devices get no window of their own. The matching system
            // settings page or printer properties is opened, the stack is released, and the
            // application ends before any UI setup runs.
            if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_KEYBOARD)
            {
                LaunchKeyboardControlPanelApplet();
                m_btwConfig.Uninitialize();
                System.Windows.Application.Current.Shutdown();
                return;
            }

            if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MOUSE)
            {
                LaunchMouseControlPanelApplet();
                m_btwConfig.Uninitialize();
                System.Windows.Application.Current.Shutdown();
                return;
            }

            // The printer path uses BTWConfig's own properties display instead of launching a
            // control panel applet, but it ends the same way.
            if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PRINTER)
            {
                m_btwConfig.ShowPrinterProperties();
                m_btwConfig.Uninitialize();
                System.Windows.Application.Current.Shutdown();
                return;
            }    

            // Get the last dialed phone #'s..
            RefreshPhoneMRUCombo();

            // Load the localized strings...
            LoadLocalizedStrings();

            // Customize the UI as per the device type...
            UICustomizeForDeviceType();

            // Set pretty icons...
            UICustomizeIcons();

            // set current configuration...
            UISetConfigState();

            // Set the presentation by device types...
            UISetDeviceOperations();

            // Set the reflect the current state of device...
            UISetDeviceState();

             // Read ftp/opp settings...
            UISetFTPConfig();

            // Present the UI...
            UIPresentationUpdate();
            
            // Get the last position of this window...
            SetMainWindowSizeAndPos();

            // On close, the geometry is written while Left, Top, Width and Height still hold their
            // final values. Then the stack is released and the whole application ends.
            this.Closed += delegate
            {
                m_btwConfig.ODS(false, "+MainWindow.Uninitialize");
                SaveMainWindowSizeAndPos();

                m_btwConfig.Uninitialize();
                System.Windows.Application.Current.Shutdown();
                m_btwConfig.ODS(false, "-MainWindow.Uninitialize");
            };


            m_btwConfig.ODS(false, "-MainWindow.Initialize");
        }

        /// <summary>
        /// Restores geometry saved for this device address. A saved Maximized state reopens
        /// maximized. A saved Normal state restores the four saved bounds. A saved Minimized state,
        /// or no key at all, opens centered and sized to the content width, so the window never
        /// reopens minimized.
        /// </summary>
        private void SetMainWindowSizeAndPos()
        {
            m_btwConfig.ODS(false, "+MainWindow.SetMainWindowSizeAndPos");
            // An empty machine name opens the local HKEY_CURRENT_USER hive. That hive is closed at
            // the end whether or not the device key exists.
            RegistryKey keyCU = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
            // Opened read-only, one key per device address. It is null the first time the window
            // opens for a device, which leads to the centered default below.
            RegistryKey keyThisApp = keyCU.OpenSubKey(strWindowPosSubKey + App.m_sdeviceAddr);
            if (keyThisApp != null)
            {
                // SaveMainWindowSizeAndPos stores the state as a DWord, so the boxed integer
                // unboxes straight to the WindowState enum.
                WindowState myWindowState = (WindowState)keyThisApp.GetValue(strWindowStateValueName);
                // Manual placement is needed before Left and Top are assigned, or WPF would
                // reposition the window by its startup rule.
                WindowStartupLocation = WindowStartupLocation.Manual;
                if (myWindowState == WindowState.Maximized)
                {
                    WindowState = WindowState.Maximized;
                }
                else if (myWindowState == WindowState.Normal)
                {
                    // The values are read back as text and parsed as Int32. If one is missing or
                    // not numeric, the error is logged; the bounds already assigned stay, and the
                    // rest keep their XAML defaults. For example, a missing Width leaves the
                    // restored Left and Top with the default Width and Height.
                    try
                    {
                        Left = Int32.Parse(keyThisApp.GetValue(strLeftValueName).ToString());
                        Top = Int32.Parse(keyThisApp.GetValue(strTopValueName).ToString());
                        Width = Int32.Parse(keyThisApp.GetValue(strWidthValueName).ToString());
                        Height = Int32.Parse(keyThisApp.GetValue(strHeightValueName).ToString());
                    }
                    catch(Exception e)
                    {
                        m_btwConfig.ODS(true, "Error getting config from registry." + e.ToString());
                    }
                }
                else if (myWindowState == WindowState.Minimized)
                {
                    // A window closed while minimized is reopened centered at content width, the
                    // same result as having no saved key.
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    SizeToContent = System.Windows.SizeToContent.Width;
                }
                keyThisApp.Close();
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
                SizeToContent = System.Windows.SizeToContent.Width;
            }

            keyCU.Close();
            m_btwConfig.ODS(false, "-MainWindow.SetMainWindowSizeAndPos");
        }

        /// <summary>
        /// Saves the current WindowState and bounds under this device's key. Errors never reach the
        /// caller: a failure to create the key skips all writes, and a failure while writing is
        /// logged.
        /// </summary>
        private void SaveMainWindowSizeAndPos()
        {
            m_btwConfig.ODS(false, "+MainWindow.SaveMainWindowSizeAndPos");
            RegistryKey keyCU = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
            RegistryKey keyThisApp = null;
            try
            {
                // Opens the key for writing, creating it if needed. An exception leaves keyThisApp
                // null, and the block below is skipped.
                keyThisApp = keyCU.CreateSubKey(strWindowPosSubKey + App.m_sdeviceAddr);
            }
            catch (Exception)
            {
            }

            if (keyThisApp != null)
            {
                try
                {
                    // The state is written first, then the bounds. An exception stops the
                    // remaining writes and is logged, and the key is still closed afterwards.
                    keyThisApp.SetValue(strWindowStateValueName, WindowState, RegistryValueKind.DWord);
                    keyThisApp.SetValue(strLeftValueName, Left, RegistryValueKind.DWord);
                    keyThisApp.SetValue(strTopValueName, Top, RegistryValueKind.DWord);
                    keyThisApp.SetValue(strWidthValueName, Width, RegistryValueKind.DWord);
                    keyThisApp.SetValue(strHeightValueName, Height, RegistryValueKind.DWord);
                }
                catch (Exception e)
                {
                    m_btwConfig.ODS(true, "Error saving config to registry." + e.ToString());
                }
                keyThisApp.Close();
            }

            keyCU.Close();

            m_btwConfig.ODS(false, "-MainWindow.SaveMainWindowSizeAndPos");
        }

        /// <summary>
        /// Rebuilds comboLastDialedNumbers from m_phoneNumberList. The text and items are cleared
        /// first, so entries removed from the list do not linger.
        /// </summary>
        private void RefreshPhoneMRUCombo()
        {
            m_btwConfig.ODS(false, "+MainWindow.RefreshPhoneMRUCombo");
            comboLastDialedNumbers.Text = "";
            comboLastDialedNumbers.Items.Clear();
            // Items are inserted at their list index, so the combo shows the numbers in the same
            // order as m_phoneNumberList.
            for (int i = 0; i < m_phoneNumberList.Count; ++i)
            {
                m_btwConfig.ODS(false, "MainWindow.RefreshPhoneMRUCombo. Got phone num: " + m_phoneNumberList[i]);
                comboLastDialedNumbers.Items.Insert(i, m_phoneNumberList[i]);
            }

            // The edit text is set to the first entry of the list. An empty list leaves the text
            // blank, and onClickDialNumber then does nothing until a number is typed.
            if (comboLastDialedNumbers.Items.Count > 0)
            {
                comboLastDialedNumbers.Text = comboLastDialedNumbers.Items[0] as String;
            }
            m_btwConfig.ODS(false, "-MainWindow.RefreshPhoneMRUCombo");
        }

        /// <summary>
        /// Sets the window title, computer name, background gradients and per-type captions and
        /// links. It also records whether the device is trusted and whether the adapter on/off link
        /// is shown. It must run after LoadLocalizedStrings, because it shows the adapter strings.
        /// </summary>
        private void UICustomizeForDeviceType()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeForDeviceType");

            wbtOSUtils myOsUtils = new wbtOSUtils();
            txtMyComputerName.Text = m_btwConfig.getComputerName();
            txtMyComputerNameExt.Text = myOsUtils.GetStringFromNetCenter(507u);
            
            // A horizontal gradient from RGB 198, 231, 239 to white at angle 0. A separate brush
            // is created for each link block and expander.
            Color bgColor = Color.FromRgb(198, 231, 239);
            BTW_DEVICE_TYPE ndevType = m_btwConfig.GetDeviceType();
            Title = m_btwConfig.getDeviceName();
            txtBackupAddressBook.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            txtRestoreAddressBook.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            txtBrowseFiles.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            txtSendFiles.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            txtsynctoComputer.Background = new LinearGradientBrush(bgColor, Colors.White, 0);        
            expanderNotifications.Background = new LinearGradientBrush(bgColor, Colors.White, 0);        
            expanderAuthorizations.Background = new LinearGradientBrush(bgColor, Colors.White, 0);        
            expanderSCMSSettings.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            expanderFTP.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            expanderHeadsetType.Background = new LinearGradientBrush(bgColor, Colors.White, 0);
            expanderHeadsetApplications.Background = new LinearGradientBrush(bgColor, Colors.White, 0);

            // Captions and hyperlinks are set per device type. A type without a case here, such as
            // HI_FI_AUDIO, keeps the XAML captions and gets no link texts or Click handlers.
            switch (ndevType)
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                    UICustomizeforPhone();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM:
                    UICustomizeforModem();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA:
                    UICustomizeforPDA();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER:
                    UICustomizeforComputer();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET:
                    UICustomizeforMonoHeadset();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET:
                    UICustomizeforStereoHeadset();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET:
                    UICustomizeforUniversalHeadset();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA:
                    UICustomizeforCamera();
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNKNOWN:
                    UICustomizeforUnknownDevice();
                    break;
            }

            // Read once at startup. UISetConfigState uses it to pick the authorization radio
            // button, and IsDeviceAuthorized uses it to decide whether to ask the user.
            if (m_btwConfig.IsDeviceTrusted())
                m_bIsDeviceTrusted = true;
            else
                m_bIsDeviceTrusted = false;

            // The on/off link is shown only when IsBTAdapterEnabled is true. Its text is the
            // opposite of the current radio state from IsDeviceEnabled, and
            // onClickTurnAdapterOnOff swaps it after each click.
            if (m_btwConfig.IsBTAdapterEnabled())
            {
                txtTurnAdapterOnOff.Visibility = Visibility.Visible;
                m_bBluetoothRadioStatus = m_btwConfig.IsDeviceEnabled();
                if (m_bBluetoothRadioStatus == true)
                {
                    txtTurnAdapterOnOff.Text = m_strTurnBluetoothAdapterOff;
                }
                else
                {
                    txtTurnAdapterOnOff.Text = m_strTurnBluetoothAdapterOn;
                }
            }
            else
            {
                txtTurnAdapterOnOff.Visibility = Visibility.Collapsed;
            }

            m_btwConfig.ODS(false, "-MainWindow.UICustomizeForDeviceType");
        }

        /// <summary>
        /// Extracts two pictures from system icon libraries into the Resources folder next to the
        /// assembly: the computer picture and one for the device type. It loads them as bitmaps,
        /// then writes the device icon as a .ico file and uses it as the window icon.
        /// </summary>
        private void UICustomizeIcons()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeIcons");
            // deviceStr and deviceIndex are parallel arrays: entry n names the bitmap file and
            // gives its icon index in bthprops.cpl. Mono and stereo headsets both use entry 5.
            string[] deviceStr = { "unknown_reg", "phone_reg", "modem_reg", "computer_reg",     
            "monoheadset_reg", "stereo_reg", "universal_reg", "pda_reg",
            "hifiAudio_reg", "Camera_reg"};
            int[] deviceIndex = { 151, 159, 154, 160, 172, 172, 173, 166, 171, 158 };


            // Icon index in bthprops.cpl for the computer picture. It is extracted for every
            // device type, whatever the library chosen for the device icon.
            int defaultDevIndex = 160; // Desktop reg

            string deviceStrToLoad = deviceStr[0];
            int devIndex = 0;

            // windir comes from the environment, and every icon library used here sits under its
            // system32 folder.
            string systemdir = Environment.GetEnvironmentVariable("windir");
            string strIcondll = systemdir + "\\system32\\bthprops.cpl";
            BTW_DEVICE_TYPE nttype;

            nttype = m_btwConfig.GetDeviceType();
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Device Type = " + nttype);
            // Change the Icons based on the BT stack version...
            switch (nttype)
            {
                // Phone, modem, computer, universal headset and PDA always use bthprops.cpl with
                // their table index. The remaining cases first check BTIsVersionPresent(2, 1).
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE: // Phone
                    deviceStrToLoad = deviceStr[1];
                    devIndex =  deviceIndex[1];
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM: // Modem
                    deviceStrToLoad = deviceStr[2];
                    devIndex =  deviceIndex[2];
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER: // Computer
                    deviceStrToLoad = deviceStr[3];
                    devIndex =  deviceIndex[3];
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET: // Headset
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET: // Stereo Headset
                    deviceStrToLoad = deviceStr[5];
                    // When BTIsVersionPresent(2, 1) returns nonzero, the icon comes from
                    // FunctionDiscoveryFolder.dll with its own index instead of bthprops.cpl. The
                    // LoadIcon choice further down repeats the same test so that both pictures
                    // come from the same library.
                    if (m_btwConfig.BTIsVersionPresent(2, 1) == 0)
                        devIndex = deviceIndex[5];
                    else
                    {
                        devIndex = 110;
                        strIcondll = systemdir + "\\system32\\FunctionDiscoveryFolder.dll";
                    }
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET: // Univeral Headset
                    deviceStrToLoad = deviceStr[6];
                    devIndex = deviceIndex[6];
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA: // PDA Headset
                    deviceStrToLoad = deviceStr[7];
                    devIndex = deviceIndex[7];
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_HI_FI_AUDIO:
                    deviceStrToLoad = deviceStr[8];
                    if (m_btwConfig.BTIsVersionPresent(2, 1) == 0)
                        devIndex = deviceIndex[8];
                    else
                    {
                        devIndex = 104;
                        strIcondll = systemdir + "\\system32\\FunctionDiscoveryFolder.dll";
                    }
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA: // Camera
                    deviceStrToLoad = deviceStr[9];
                    if (m_btwConfig.BTIsVersionPresent(2, 1) == 0)
                        devIndex = deviceIndex[9];
                    else
                    {
                        devIndex = 105;
                        strIcondll = systemdir + "\\system32\\FunctionDiscoveryFolder.dll";
                    }
                    break;


                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNKNOWN:
                // UNKNOWN and any type not listed above fall back to entry 0. With a nonzero
                // version result they use index 119 in FunctionDiscoveryFolder.dll instead.
                default:
                    deviceStrToLoad = deviceStr[0];
                    if (m_btwConfig.BTIsVersionPresent(2, 1) == 0)
                        devIndex = deviceIndex[0];
                    else
                    {
                        devIndex = 119; // Default (Desktop)
                        strIcondll = systemdir + "\\system32\\FunctionDiscoveryFolder.dll";
                    }
                    break;
            }

            // Create a directory for image resources...
            string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string appDir = Path.GetDirectoryName(filePath);
            // The "\resources\" in the log text refers to the Resources folder under the assembly
            // directory, not to the current directory.
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Creating Directory .\\resources\\");
            // The assembly folder, where the .bmp and .ico files below are written and from which
            // siteoforigin reads them back, whatever the current directory is.
            DirectoryInfo dirInfo = new DirectoryInfo(appDir + @"\Resources\");
            // Create raises no error when the folder already exists, so this line runs unchanged
            // on every start.
            dirInfo.Create();
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Creating Directory .\\resources\\ - created");
            bool retVal = false;

            // Desktop icon is same always...
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Extracting desktop_reg");
            // The extraction result is only logged. A failed extraction does not stop the bitmap
            // load below, which reads whatever file is at that path.
            retVal = m_wbtosUtils.ExtractIconToBitmap(defaultDevIndex, systemdir + "\\system32\\bthprops.cpl", appDir + @"\Resources\desktop_reg.bmp");
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Completed extracting desktop_reg retVal = " + retVal.ToString());
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Extracting device icon " + deviceStrToLoad + " from " + strIcondll + " at index " + devIndex);
            retVal = m_wbtosUtils.ExtractIconToBitmap(devIndex, strIcondll, appDir + @"\Resources\" + deviceStrToLoad + ".bmp");
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Completed extracting device icon retVal = " + retVal.ToString());

            //  load desktop icon...
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Setting desktop reg");
            BitmapImage myImageData;
            myImageData = new BitmapImage();

            // A BitmapImage takes its UriSource only between BeginInit and EndInit. Setting it
            // outside that pair would not load the image.
            myImageData.BeginInit();
            myImageData.UriSource = new Uri("pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);

            myImageData.EndInit();
            imageComputer.Source = myImageData;

            //  load device icon...
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Setting device icon " + deviceStrToLoad);
            myImageData = new BitmapImage();

            myImageData.BeginInit();
            // The file name is the same deviceStrToLoad name the bitmap was just extracted under,
            // so the switch above and this path must stay in step.
            myImageData.UriSource = new Uri("pack://siteoforigin:,,,/Resources/" + deviceStrToLoad + ".bmp", UriKind.RelativeOrAbsolute);

            myImageData.EndInit();
            imageBTDevice.Source = myImageData;
            // Published through App.m_imageDevice and also shown as the image of the operations
            // panel, so all three places display the same picture.
            App.m_imageDevice = imageBTDevice;

            imageDeviceOperations.Source = myImageData;

            //  load config icon...
            m_btwConfig.ODS(false, "MainWindow.UICustomizeIcons.  Setting config icon ");
            BitmapImage homeIcon = new BitmapImage();

            homeIcon.BeginInit();
            homeIcon.UriSource = new Uri("pack://application:,,,/Resources/config.ico", UriKind.RelativeOrAbsolute);

            homeIcon.EndInit();
            imageConfigSettings.Source = homeIcon;

            IntPtr deviceIcon;

            // This is the same condition as the switch: these five types with a nonzero
            // BTIsVersionPresent(2, 1) use the FunctionDiscoveryFolder.dll index. For example, a
            // stereo headset with a nonzero result loads index 110 from there, and the same
            // headset with zero loads index 172 from bthprops.cpl.
            if ((BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_HI_FI_AUDIO == nttype
                    || BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET == nttype
                    || BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET == nttype
                    || BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNKNOWN == nttype
                    || BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_CAMERA == nttype
                )
                && (m_btwConfig.BTIsVersionPresent(2, 1)) != 0)
            {
                deviceIcon = m_wbtosUtils.LoadIconFromFuncDiscFolder((uint)devIndex);
            }
            else
            {
                deviceIcon = m_wbtosUtils.LoadIconFrombthProps((uint)devIndex);
            }

            // Wraps the native icon handle so it can be written in .ico format. Icon.FromHandle
            // does not take ownership of the handle.
            System.Drawing.Icon bthIcon = System.Drawing.Icon.FromHandle(deviceIcon);
            // Save this in the assembly's Resources folder in .ico format for setting as Window icon...
            try
            {
                // Any error while writing the .ico is ignored. The window icon below is then read
                // from whatever file already exists at that path.
                System.IO.FileStream fs = new System.IO.FileStream(appDir + @"\Resources\" + deviceStrToLoad + ".ico", System.IO.FileMode.Create);
                bthIcon.Save(fs);
                bthIcon.Dispose();
                fs.Close();
            }
            catch (Exception)
            {
            }
            Uri iconUri = new Uri("pack://siteoforigin:,,,/Resources/" + deviceStrToLoad + ".ico", UriKind.RelativeOrAbsolute);
            // Loaded from the file just written next to the assembly, through the siteoforigin
            // pack URI.
            Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeIcons");
        }

        /// <summary>
        /// Puts sText into the TextBlock and wraps all of it in one Hyperlink with no underline and
        /// the given brush. The hover handlers add and remove the underline. The caller attaches
        /// the Click handler to the returned link.
        /// </summary>
        System.Windows.Documents.Hyperlink SetHyperLinkText(
            System.Windows.Controls.TextBlock t, string sText, System.Windows.Media.Brush b)
        {
            m_btwConfig.ODS(false, "+MainWindow.SetHyperLinkText");
            t.Text = sText;
            // ContentStart to ContentEnd covers exactly the text set on the line above, so the
            // link spans the whole TextBlock.
            Hyperlink h = new Hyperlink(t.ContentStart, t.ContentEnd);
            h.TextDecorations = null;
            h.MouseEnter += new System.Windows.Input.MouseEventHandler(onMouseEnter);
            h.MouseLeave += new System.Windows.Input.MouseEventHandler(onMouseLeave);
            h.Foreground = b;
            m_btwConfig.ODS(false, "-MainWindow.SetHyperLinkText");
            return h;
        }

        /// <summary>
        /// Computer layout. It sets three captions, then five links whose format strings receive
        /// the computer type text as the first argument and the device name as the second. It is
        /// the only layout that also presets txtConnectDisconnectBTDevice.
        /// </summary>
        private void UICustomizeforComputer()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforComputer");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerMainWindowOperationsCaption);

            // RGB 71, 117, 151 is the link colour that onMouseLeave restores after a hover.
            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);

            // The raw format string is shown until UISetDeviceState reaches its audio-sink section
            // and replaces it with formatted text.
            txtConnectDisconnectBTDevice.Text = App.GetString(App.BTWUIExtResourceIDS.stringAudioSinkOperationDisconnected);
            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforComputer");
        }

        /// <summary>
        /// Mono headset layout. It has its own captions, and its links use the headset type text,
        /// the same text as the stereo and universal headset layouts. Each call adds another Click
        /// handler to each link, so this runs once, from the constructor.
        /// </summary>
        private void UICustomizeforMonoHeadset()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforMonoHeadset");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);

            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforMonoHeadset");
        }

        /// <summary>
        /// Stereo headset layout. It uses the stereo captions and the headset type text for all
        /// five links; otherwise it matches the other layouts.
        /// </summary>
        private void UICustomizeforStereoHeadset()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforStereoHeadset");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringStereoHstMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringStereoHstMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringStereoHstMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);


           string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforStereoHeadset");
        }

        /// <summary>
        /// Phone layout. It uses the phone captions and the phone type text. The links it wires are
        /// shown or hidden later by UISetDeviceOperationsByServices, according to the installed
        /// services.
        /// </summary>
        private void UICustomizeforPhone()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforPhone");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringPhoneMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringPhoneMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPhoneMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);

            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforPhone");
        }

        /// <summary>
        /// Modem layout. It uses the modem captions and the modem type text for the five links.
        /// </summary>
        private void UICustomizeforModem()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforModem");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringModemMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringModemMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringModemMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);            
            
            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforModem");
        }

        /// <summary>
        /// Universal headset layout. It uses its own captions but the shared headset type text for
        /// the links.
        /// </summary>
        private void UICustomizeforUniversalHeadset()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforUniversalHeadset");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringUniversalHstMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringUniversalHstMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUniversalHstMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);
            
            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforUniversalHeadset");
        }

        /// <summary>
        /// Camera layout. It uses camera captions, but the links use the unknown-device text as the
        /// type argument, the same as the unknown-device layout.
        /// </summary>
        private void UICustomizeforCamera()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforCamera");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringCameraMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringCameraMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCameraMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);
            
            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforUnknownDevice");
        }

        /// <summary>
        /// Unknown-device layout. The unknown-device text is the type argument of each of the five
        /// links.
        /// </summary>
        private void UICustomizeforUnknownDevice()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforUnknownDevice");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDeviceMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDeviceMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDeviceMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);
            
            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforUnknownDevice");
        }

        /// <summary>
        /// PDA layout. It uses the PDA captions and the PDA type text for the five links.
        /// </summary>
        private void UICustomizeforPDA()
        {
            m_btwConfig.ODS(false, "+MainWindow.UICustomizeforPDA");
            txtWindowMainTitle.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAMainWindowCaption);
            txtSummary.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAMainWindowSummary);
            txtOperationsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAMainWindowOperationsCaption);

            Color OpTextColor = Color.FromRgb(71, 117, 151);
            System.Windows.Media.SolidColorBrush OpTextColorBrush =
                new System.Windows.Media.SolidColorBrush(OpTextColor);           

            string prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSynchronizeItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA),
                            m_btwConfig.getDeviceName());
            Hyperlink h = SetHyperLinkText(txtsynctoComputer, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClicksynctoComputer);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBackupItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA),
                            m_btwConfig.getDeviceName());
            h = SetHyperLinkText(txtBackupAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBackup);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringRestoreItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtRestoreAddressBook, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickRestore);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringBrowseItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtBrowseFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickBrowse);

            prefstr = string.Format(
                            App.GetString(App.BTWUIExtResourceIDS.stringSendFileItems),
                            App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA),
                            m_btwConfig.getDeviceName());

            h = SetHyperLinkText(txtSendFiles, prefstr, OpTextColorBrush);
            h.Click += new RoutedEventHandler(onClickSend);
            m_btwConfig.ODS(false, "-MainWindow.UICustomizeforPDA");
        }

        /// <summary>
        /// Final layout pass after the visibility steps. It hides section headers left with nothing
        /// visible and fills in two radio button captions.
        /// </summary>
        private void UIPresentationUpdate()
        {
            m_btwConfig.ODS(false, "+MainWindow.UIPresentationUpdate");
            // The settings grid is collapsed only when all five expanders were collapsed by the
            // earlier steps. If even one remains, the grid stays.
            if ((expanderFTP.Visibility == Visibility.Collapsed)
                        && (expanderHeadsetApplications.Visibility == Visibility.Collapsed)
                        && (expanderHeadsetType.Visibility == Visibility.Collapsed)
                        && (expanderNotifications.Visibility == Visibility.Collapsed)
                        && (expanderSCMSSettings.Visibility == Visibility.Collapsed))
            {
                grdConfigAndSettings.Visibility = Visibility.Collapsed;
            }

            // The tasks header is hidden only when both task links are collapsed.
            if ((txtConfigureBTDevice.Visibility == Visibility.Collapsed)
                    && (txtSyncSettings.Visibility == Visibility.Collapsed))
            {
                txtTasks.Visibility = Visibility.Collapsed;
            }

            // The radio button's XAML content is used as a format string with the device name as
            // its first argument. This must run only once, because after that the content is
            // already formatted.
            String s = rbDontAccessContacts.Content as String;
            rbDontAccessContacts.Content = string.Format(s, m_btwConfig.getDeviceName());

            wbtOSUtils myOsUtils = new wbtOSUtils();
            rbAccessContacts.Content = myOsUtils.GetStringFromBtrez(14935u);
            m_btwConfig.ODS(false, "-MainWindow.UIPresentationUpdate");
        }

        /// <summary>
        /// One parameterless signature used for every dispatcher hand-off in this class: the
        /// animation frame, status refresh and error message.
        /// </summary>
        private delegate void UpdateHeadSetStatusDelegate();

        // Specify what you want to happen when the Elapsed event is raised.
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.OnTimedEvent");
            
            // Elapsed arrives on a thread-pool thread, so the frame change is queued on the
            // window's dispatcher instead of touching imageLink2 directly.
            imageLink1.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new UpdateHeadSetStatusDelegate(TimerDelegate));

            m_btwConfig.ODS(false, "-MainWindow.OnTimedEvent");
        }

        /// <summary>
        /// Each tick of the headset timer re-runs UISetDeviceState on the UI thread, which polls
        /// the battery again and adjusts the timer itself.
        /// </summary>
        private void OnHeadsetTimedEvent(Object source, ElapsedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.OnHeadsetTimedEvent");

            imageLink1.Dispatcher.BeginInvoke(
                DispatcherPriority.Normal,
                new UpdateHeadSetStatusDelegate(UISetDeviceState));

            m_btwConfig.ODS(false, "-MainWindow.OnHeadsetTimedEvent");
        }

        /// <summary>
        /// Shows the next bt_logo frame from the embedded resources, then advances the counter.
        /// </summary>
        private void TimerDelegate()
        {
            m_btwConfig.ODS(false, "+MainWindow.TimerDelegate");
            BitmapImage myImageData = new BitmapImage();

            myImageData.BeginInit();
            myImageData.UriSource = new Uri("pack://application:,,,/Resources/bt_logo"
                    + m_nElapsedCount.ToString() + ".bmp", UriKind.RelativeOrAbsolute);

            myImageData.EndInit();
            imageLink2.Source = myImageData;

            m_nElapsedCount++;

            // The counter runs from 1 to 20: after frame 20 it becomes 21, which fails the test
            // and resets it to 1. At 200 ms per tick a full cycle takes 4 seconds.
            if (m_nElapsedCount > 20)
            m_nElapsedCount = 1;
            m_btwConfig.ODS(false, "-MainWindow.TimerDelegate");
        }

        /// <summary>
        /// Static entry point the stack calls for service status changes, with the window passed as
        /// the context. It forwards to the instance method on the same thread the stack used.
        /// </summary>
        public static void OnServiceStatusChange(long bda, object userData, int lStatus)
        {
            mainWindow f = (mainWindow)userData;
            f.OnServiceStatusChangeInt(bda, lStatus);
        }

        /// <summary>
        /// Runs on the UI thread through the dispatcher. With the flag false it shows the generic
        /// connect error for this device. With the flag true it shows a resource text from the
        /// stack's library and clears the flag.
        /// </summary>
        private void UIShowMessage()
        {
            String s;
            if (m_fShowMessageFromBtrez == false)
            {
                s = string.Format(App.GetString(App.BTWUIExtResourceIDS.stringErrorConnectingDevice),
                        m_btwConfig.getDeviceName());
                App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                    s, MessageBoxButton.OK);
            }
            else
            {
                wbtOSUtils myOsUtils = new wbtOSUtils();

                App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                    myOsUtils.GetStringFromBtrez(11025u), MessageBoxButton.OK);

                m_fShowMessageFromBtrez = false;
            }
        }

        /// <summary>
        /// Runs on the stack's callback thread. A nonzero status may queue an error message first,
        /// and a UI refresh is queued afterwards for every status, including 0.
        /// </summary>
        public void OnServiceStatusChangeInt(long bda, int nStatus)
        {
            m_btwConfig.ODS(false, "+MainWindow.OnServiceStatusChangeInt");
            if (nStatus != 0)
                {
                    // The int is widened and masked so that it compares with the unsigned
                    // literals. For example, status 0x81000181 arrives as int -2130706047, widens
                    // to 0xFFFFFFFF81000181, and the mask restores 0x81000181.
                    long nReason = nStatus;
                    nReason = nReason & 0xFFFFFFFF;

                // This code shows the generic connect error, so the flag is left false.
                if (nReason == 0x81000181L)
                {
                    imageLink1.Dispatcher.BeginInvoke(
                            DispatcherPriority.Normal, new UpdateHeadSetStatusDelegate(UIShowMessage));
                }

                // if the failed in Binding AudioGateway (App sends a Connect for AG,
                // BTW stack achieves this by sending a reg service command for DT and AG)
                // need to show a message
                else if (   nReason != 0x810001A1L
                        &&  nReason != 1
                        &&  nReason != 0x810001D4L
                        &&  nReason != 0x80004005L)
                {
                    // The flag is set before the message is queued, so UIShowMessage, which runs
                    // later on the UI thread, picks the library text.
                    m_fShowMessageFromBtrez = true;
                    imageLink1.Dispatcher.BeginInvoke(
                            DispatcherPriority.Normal,
                            new UpdateHeadSetStatusDelegate(UIShowMessage));
                }
            }

            // Queued for every status so the window reflects the new service state, whatever
            // message was shown.
            imageLink1.Dispatcher.BeginInvoke(
                    DispatcherPriority.Normal,
                    new UpdateHeadSetStatusDelegate(UISetDeviceState));
            m_btwConfig.ODS(false, "-MainWindow.OnServiceStatusChangeInt");
        }

        /// <summary>
        /// Any device change reported by the stack ends the application.
        /// </summary>
        public static void onDeviceStatusChange(object userData)
        {
            System.Windows.Application.Current.Shutdown();
        }
#endregion
#region Listbox Events
            public void onSelectionChanged(object sender, RoutedEventArgs e)
            {
                // Each ListBoxItem handles its own clicks, so keeping SelectedIndex at -1 lets the
                // same item be clicked again.
                m_btwConfig.ODS(false, "+MainWindow.onSelectionChanged");
                // Clear the selection all the time. Since the ListBoxItems parse their own events.
                oplist.SelectedIndex = -1;
                m_btwConfig.ODS(false, "-MainWindow.onSelectionChanged");
            }
#endregion

#region Radio button events...
        /// <summary>
        /// Any change in a group enables only that group's Apply button. The display-name box is
        /// usable only while rbAccessContacts is chosen.
        /// </summary>
        public void onClickRB(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickRB");
            // chkIncludeDisplayNames is grouped with the two contact radio buttons, so toggling it
            // arms the same Apply button. The enabling test runs again on each of these clicks.
            if (sender == rbDontAccessContacts || sender == rbAccessContacts || sender == chkIncludeDisplayNames)
            {
                // IsChecked is a nullable bool, and comparing it with true treats an indeterminate
                // state as unchecked.
                if (rbAccessContacts.IsChecked == true)
                {
                    chkIncludeDisplayNames.IsEnabled = true;
                }
                else
                {
                    chkIncludeDisplayNames.IsEnabled = false;
                }
                btnApplyTypeInfo.IsEnabled = true;
            }
            else if (sender == rbUseSkype || sender == rbUseOtherApplication)
            {
                btnApplyApplicationInfo.IsEnabled = true;
            }
            else if (sender == rbRequireConfirmation || sender == rbAlwaysAllow)
            {
                btnApplyAuthorizationInfo.IsEnabled = true;
            }

            m_btwConfig.ODS(false, "-MainWindow.onClickRB");
        }

        /// <summary>
        /// Opens Explorer in tree mode at a shell namespace location. The Windows directory comes
        /// from the Win32 call rather than from the environment.
        /// </summary>
        public void onClickComputer(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickComputer");
            // Start a new process for explorer to view BT device settings!
            StringBuilder winDir = new StringBuilder(255);
            // The buffer holds 255 characters, and nLen is the length actually written.
            // ToString(0, nLen) takes just the path without trailing buffer space.
            int nLen = GetWindowsDirectory(winDir, 255);

            string spath = winDir.ToString(0, nLen);
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = spath + "\\Explorer.exe";
            // /E gives Explorer its folder pane. The text after the comma is a shell namespace
            // identifier passed through unchanged.
            p.StartInfo.Arguments = "/E,::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
            p.Start();
            m_btwConfig.ODS(false, "-MainWindow.onClickComputer");
       }

        /// <summary>
        /// Phone and modem devices open the modem configuration. Other types browse the device's
        /// files, but only when FTP is installed and the Browse item is still visible.
        /// </summary>
        public void onClickBTDevice(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickBTDevice");
            BTW_DEVICE_TYPE nttype = m_btwConfig.GetDeviceType();
            switch (nttype)
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM:
                    m_btwConfig.ConfigureModem();
                    break;

                default:
                    if (m_btwConfig.isFTPInstalled() && listItemBrowseFiles.Visibility == Visibility.Visible)
                    {
                        m_btwConfig.BrowseDeviceFiles();
                    }
                    break;
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickBTDevice");
        }

        /// <summary>
        /// Help display is left entirely to BTWConfig.
        /// </summary>
        public void onClickHelp(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickHelp");
            m_btwConfig.ShowHelp();
            m_btwConfig.ODS(false, "-MainWindow.onClickHelp");
        }

        /// <summary>
        /// The dialog is modal and owned by this window, so it stays on top and the main window
        /// waits until it closes.
        /// </summary>
        public void onClickSyncSettings(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickSyncSettings");
            syncSettingsDlg dlg = new syncSettingsDlg(m_btwConfig);
            dlg.Owner = this;
            dlg.ShowDialog();
            m_btwConfig.ODS(false, "-MainWindow.onClickSyncSettings");
        }

        /// <summary>
        /// Lets the user pick the file-exchange root folder, starting at the current one. A
        /// canceled dialog changes nothing.
        /// </summary>
        public void onBrowse(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onBrowse");
            System.Windows.Forms.FolderBrowserDialog p = new System.Windows.Forms.FolderBrowserDialog();
            p.SelectedPath = m_btwConfig.GetRootFolder();
            p.Description = App.GetString(App.BTWUIExtResourceIDS.stringChangeFTPFolderCaption);
            if (p.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The full chosen path is shown here. At startup, UISetFTPConfig shows the
                // shortened form from BeautifyRootFolder instead.
                txtFTPFolderName.Text = p.SelectedPath;
                // The folder is set on BTWConfig and written straight away, so no Apply button is
                // involved.
                m_btwConfig.SetRootFolder(p.SelectedPath);
                m_btwConfig.WriteFileExchangeSettings();
            }
            m_btwConfig.ODS(false, "-MainWindow.onBrowse");
        }

        /// <summary>
        /// Toggles the video source. Neither branch acts while the state is connecting or
        /// disconnecting. The result code is not checked, and the refresh below redraws the state.
        /// </summary>
        public void onClickVDPSource(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickVDPSource");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            if (m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                cretcode = m_btwConfig.DisconnectVDPSource();
                btnConnectDisconnectVDPSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
            }
            else
                if (m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                    cretcode = m_btwConfig.ConnectVDPSource();
                    btnConnectDisconnectVDPSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                }

            // Unless a connect or disconnect is in progress, UISetDeviceState writes the button
            // label again from the actual state, replacing the one set above.
            UISetDeviceState();
            m_btwConfig.ODS(false, "-MainWindow.onClickVDPSource");
        }
        /// <summary>
        /// Toggles the computer-as-speakerphone service based on the current AG state, without
        /// checking the result. The refresh below redraws the labels, and in-between states are
        /// ignored.
        /// </summary>
        public void onClickSpeakerPhone(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickSpeakerPhone");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            if (m_btwConfig.getAGServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                cretcode = m_btwConfig.StopComputerSpeakerPhone();
                btnConnectDisconnectSpeakerPhone.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
            }
            else
                if (m_btwConfig.getAGServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                    cretcode = m_btwConfig.StartComputerSpeakerPhone();
                    btnConnectDisconnectSpeakerPhone.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                }

            UISetDeviceState();
            m_btwConfig.ODS(false, "-MainWindow.onClickSpeakerPhone");
        }

        /// <summary>
        /// Starts a sync session only when at least one item type is enabled in the freshly read
        /// PIM settings.
        /// </summary>
        public void onClicksynctoComputer(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClicksynctoComputer");
            // The settings are read again on each click, so changes made in the sync settings
            // dialog take effect without restarting.
            m_btwConfig.ReadPIMSyncSettings();
            // All four accept flags at 0 means nothing would be synced, so a message is shown
            // instead of the dialog.
            if (m_btwConfig.GetAcceptBizCards() == 0 &&
                    m_btwConfig.GetAcceptCalendarItems() == 0 &&
                    m_btwConfig.GetAcceptEmailMessages() == 0 &&
                    m_btwConfig.GetAcceptNotes() == 0)
            {
                App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringSync),
                    App.GetString(App.BTWUIExtResourceIDS.stringNoPIMSEnabled), MessageBoxButton.OK);
            }
            else 
            {
                syncSessionConfig dlg = new syncSessionConfig(m_btwConfig);
                dlg.Owner = this;
                dlg.ShowDialog();
            }
            m_btwConfig.ODS(false, "-MainWindow.onClicksynctoComputer");
        }

        /// <summary>
        /// Toggles the dial-up connection. In-between states fall through with SUCCESS and only
        /// refresh.
        /// </summary>
        public void onClickConnectDisconnectDialup(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickConnectDisconnectDialup");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            if (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                cretcode = m_btwConfig.DisconnectFromInternet();
            }
            else
                if (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                    cretcode = m_btwConfig.ConnectToInternet();
                }

            // Only CONNECTION_FAILED produces a message. Other failure codes are silent, but the
            // refresh still runs.
            if (cretcode != BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS)
            {
                String sMessage = null;
                if (cretcode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_CONNECTION_FAILED)
                {
                    sMessage = string.Format(App.GetString(App.BTWUIExtResourceIDS.stringErrorConnectingDevice),
                            m_btwConfig.getDeviceName());
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                        sMessage, MessageBoxButton.OK);

                }
            }
            UISetDeviceState();
            m_btwConfig.ODS(false, "-MainWindow.onClickConnectDisconnectDialup");
        }

        /// <summary>
        /// Dials the trimmed combo text. Blank or whitespace-only text does nothing.
        /// </summary>
        public void onClickDialNumber(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickDialNumber");
            if (!comboLastDialedNumbers.Text.Trim().Equals("")) 
            {
                BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;
                
                // The wait cursor covers the DialNumber call, which runs on the UI thread and
                // blocks until it returns.
                Cursor = System.Windows.Input.Cursors.Wait;
                cretcode = m_btwConfig.DialNumber(comboLastDialedNumbers.Text.Trim(), 1);
                Cursor = System.Windows.Input.Cursors.Arrow;

                if (cretcode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS)
                {
                    // Only a successful dial updates the MRU list. It is saved at once and the
                    // combo is rebuilt from it.
                    m_phoneNumberList.AddItemtoList(comboLastDialedNumbers.Text.Trim());
                    m_phoneNumberList.SaveList();
                    RefreshPhoneMRUCombo();
                }
                else if (cretcode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_CONNECTION_FAILED)
                {
                    String sMessage = string.Format(App.GetString(App.BTWUIExtResourceIDS.stringErrorConnectingDevice),
                            m_btwConfig.getDeviceName());
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                        sMessage, MessageBoxButton.OK);
                }
                else if (cretcode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_UNABLE_TO_CONNECT_TO_DUN)
                {
                    wbtOSUtils myOsUtils = new wbtOSUtils();
                    // This text is joined with the device name directly, while the other error
                    // texts here use string.Format.
                    string sMessage = myOsUtils.GetStringFromBtrez(14934u) + m_btwConfig.getDeviceName();
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                        sMessage, MessageBoxButton.OK);
                }
                else
                {
                    wbtOSUtils myOsUtils = new wbtOSUtils();
                     // Any other failure code falls back to a formatted library text with the
                     // device name.
                     String sMessage = string.Format(myOsUtils.GetStringFromBtrez(2362u),
                            m_btwConfig.getDeviceName());
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                        sMessage, MessageBoxButton.OK);
                }
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickDialNumber");
        }

        /// <summary>
        /// Hang-up reuses DialNumber with an empty number and 0 as the second argument. The result
        /// is ignored.
        /// </summary>
        public void onClickHangup(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickHangup");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            Cursor = System.Windows.Input.Cursors.Wait;
            cretcode = m_btwConfig.DialNumber("", 0);
            Cursor = System.Windows.Input.Cursors.Arrow;
            m_btwConfig.ODS(false, "-MainWindow.onClickHangup");
        }

        /// <summary>
        /// Shared hover handler for the links made by SetHyperLinkText: it adds the underline. The
        /// four named links also change colour.
        /// </summary>
        public void onMouseEnter(object sender, RoutedEventArgs e)
        {
            Hyperlink h = sender as Hyperlink;
            h.TextDecorations = System.Windows.TextDecorations.Underline;

            if (sender == hypSendFiles || sender == hypRestoreAddressBook ||
                sender == hypBackupAddressBook || sender == hypSynctoComputer)
            {
                h.Foreground = Brushes.CornflowerBlue;
            }
        }

        /// <summary>
        /// Undoes onMouseEnter: it removes the underline and gives the named links back the same
        /// RGB 71, 117, 151 colour that the layout methods use.
        /// </summary>
        public void onMouseLeave(object sender, RoutedEventArgs e)
        {
            Hyperlink h = sender as Hyperlink;
            h.TextDecorations = null;

            if (sender == hypSendFiles || sender == hypRestoreAddressBook ||
                sender == hypBackupAddressBook || sender == hypSynctoComputer)
            {
                Color OpTextColor = Color.FromRgb(71, 117, 151);
                System.Windows.Media.SolidColorBrush OpTextColorBrush =
                    new System.Windows.Media.SolidColorBrush(OpTextColor);
                h.Foreground = OpTextColorBrush;
            }
        }

        /// <summary>
        /// Body of the thread started by onClickAddBluetoothDevice. It runs the add-device flow
        /// away from this window's dispatcher.
        /// </summary>
        public void AddWizardThread()
        {
            m_btwConfig.ConnectToAnotherDevice();
        }

        public void onClickAddBluetoothDevice(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickAddBluetoothDevice");
            // A separate thread keeps this window responsive while the add-device flow runs. The
            // STA apartment is set before Start, because many COM-based UI components require it.
            Thread newWindowThread = new Thread(new ThreadStart(AddWizardThread));
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.Start();    
            m_btwConfig.ODS(false, "-MainWindow.onClickAddBluetoothDevice");
        }

        /// <summary>
        /// Opens the device list. A nonzero BTIsVersionPresent(2, 1) opens it through an Explorer
        /// shell: folder; otherwise it uses the bthprops.cpl control panel applet through rundll32.
        /// </summary>
        public void onClickBluetoothDevices(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickBluetoothDevices");
            if (m_btwConfig.BTIsVersionPresent(2, 1) != 0)
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = System.Environment.GetEnvironmentVariable("WinDir") + "\\explorer.exe";
                // The shell: argument names a namespace folder by identifier and is passed through
                // unchanged.
                p.StartInfo.Arguments = "shell:::{28803F59-3A75-4058-995F-4EE5503B023C}";
                p.Start();
            }
            else
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = System.Environment.SystemDirectory + "\\rundll32.exe";
                p.StartInfo.Arguments = "Shell32.dll,Control_RunDLL " + System.Environment.SystemDirectory + "\\bthprops.cpl";
                p.Start();
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickBluetoothDevices");
        }

        public void onClickBluetoothSettings(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickBluetoothSettings");
            // Start a new process for BTW CP Applet
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = System.Environment.SystemDirectory + "\\rundll32.exe";
            // The same bthprops.cpl applet as the device list, with the extra ",,1" argument
            // appended.
            p.StartInfo.Arguments = "Shell32.dll,Control_RunDLL " + System.Environment.SystemDirectory + "\\bthprops.cpl,,1";
            p.Start();
            m_btwConfig.ODS(false, "-MainWindow.onClickBluetoothSettings");
        }

        public void LaunchKeyboardControlPanelApplet()
        {
            m_btwConfig.ODS(false, "+MainWindow.LaunchKeyboardControlPanelApplet");
            // Start a new process for Keyboard CP Applet
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = System.Environment.SystemDirectory + "\\rundll32.exe";
            // main.cpl holds several applets, and the @n suffix picks one: @1 here for keyboard,
            // @0 in LaunchMouseControlPanelApplet for mouse.
            p.StartInfo.Arguments = "Shell32.dll,Control_RunDLL " + System.Environment.SystemDirectory + "\\main.cpl @1";
            p.Start();
            m_btwConfig.ODS(false, "-MainWindow.LaunchKeyboardControlPanelApplet");
        }

        public void LaunchMouseControlPanelApplet()
        {
            m_btwConfig.ODS(false, "+MainWindow.LaunchMouseControlPanelApplet");
             // Start a new process for Mouse CP Applet
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = System.Environment.SystemDirectory + "\\rundll32.exe";
            p.StartInfo.Arguments = "Shell32.dll,Control_RunDLL " + System.Environment.SystemDirectory + "\\main.cpl @0";
            p.Start();
            m_btwConfig.ODS(false, "-MainWindow.LaunchMouseControlPanelApplet");
        }

        // false if user not wants a conected BT device to become trusted..
        public bool IsDeviceAuthorized()
        {
            m_btwConfig.ODS(false, "+MainWindow.IsDeviceAuthorized");
            bool fAuthorize = false;
            // A trusted device returns false without asking. Otherwise the user is asked yes or
            // no, and only Yes returns true.
            if (!m_bIsDeviceTrusted)
            {
                MessageBoxResult result =
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringDeviceAuthorization),
                        App.GetString(App.BTWUIExtResourceIDS.stringAuthorizationRequired),
                        MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes)
                {
                    fAuthorize = true;
                }
            }
            m_btwConfig.ODS(false, "-MainWindow.IsDeviceAuthorized");
            return fAuthorize;
        }

        /// <summary>
        /// Toggles the audio source. The window is refreshed here only when the call returns
        /// SUCCESS; otherwise it waits for the next status callback, which refreshes it.
        /// </summary>
        public void onClickConnectDisconnectAudioSource(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickConnectDisconnectAudioSource");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;


            if (m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                    cretcode = m_btwConfig.DisconnectAudioSource();
            }
            else
                if (m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                        cretcode = m_btwConfig.ConnectAudioSource();
                }

            if (cretcode == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS)
            {
                UISetDeviceState();
            }

            m_btwConfig.ODS(false, "-MainWindow.onClickConnectDisconnectAudioSource");
        }

        /// <summary>
        /// Toggles the stereo audio service. A direct refresh happens only for INVALID_PARAM; other
        /// outcomes are shown when OnServiceStatusChangeInt queues UISetDeviceState.
        /// </summary>
        public void onClickConnectDisconnect(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickConnectDisconnect");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            if (m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                cretcode = m_btwConfig.DisconnectStereoHeadset();
            }
            else
                if (m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                    cretcode = m_btwConfig.ConnectStereoHeadset();
                }

            if (BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_INVALID_PARAM == cretcode)
            {
                UISetDeviceState();
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickConnectDisconnect");
        }

        /// <summary>
        /// Same toggle as onClickConnectDisconnect, for the mono headset service, with the same
        /// refresh rule.
        /// </summary>
        public void onClickConnectDisconnectHeadset(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickConnectDisconnectHeadset");
            BTW_CONFIG_RETCODE cretcode = BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS;

            if (m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                cretcode = m_btwConfig.DisconnectMonoHeadset();
            }
            else
                if (m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTED)
                {
                    cretcode = m_btwConfig.ConnectMonoHeadset();
                }

            if (BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_INVALID_PARAM == cretcode)
            {
                UISetDeviceState();
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickConnectDisconnectHeadset");
        }

        public void onClickBackup(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickBackup");
            // A new helper is made for each click, bound to the shared BTWConfig and this window.
            BackupRestoreHelper BackupRestoreHelper = new BackupRestoreHelper(m_btwConfig, this);
            BackupRestoreHelper.BackupDevice();
            m_btwConfig.ODS(false, "-MainWindow.onClickBackup");
        }

        public void onClickRestore(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickRestore");
            BackupRestoreHelper BackupRestoreHelper = new BackupRestoreHelper(m_btwConfig, this);
            BackupRestoreHelper.RestoreDevice();
            m_btwConfig.ODS(false, "-MainWindow.onClickRestore");
        }

        public void onClickSend(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickSend");
            // The send-file wizard is modal and owned by this window.
            ftpWizard dlg = new ftpWizard(m_btwConfig);
            dlg.Owner = this;
            dlg.ShowDialog();
            m_btwConfig.ODS(false, "-MainWindow.onClickSend");
        }

        public void onClickBrowse(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickBrowse");
            // Unlike onClickBTDevice, this calls browse directly, with no check for FTP or for the
            // item being visible.
            m_btwConfig.BrowseDeviceFiles();
            m_btwConfig.ODS(false, "-MainWindow.onClickBrowse");
        }

        /// <summary>
        /// Decides whether a drag may be dropped. Files are accepted when FTP is installed. A
        /// format recognized by m_allowedDataTypes is accepted when OPP is installed. Either test
        /// alone is enough.
        /// </summary>
        private bool isDataAllowed(System.Windows.DragEventArgs d)
        {
            bool fAllowed = false;
            m_btwConfig.ODS(false, "+MainWindow.isDataAllowed");
            // The second argument lets GetDataPresent also accept data that can be converted to a
            // file list.
            if(d.Data.GetDataPresent(System.Windows.DataFormats.FileDrop, true) && m_btwConfig.isFTPInstalled())
            {
                fAllowed = true;
            }
            // isAllowedUpdate returns dsUnknown for formats it does not handle, and any other
            // value counts as recognized.
            if (m_allowedDataTypes.isAllowedUpdate(d.Data.GetFormats()) != dragDSFormat.dsUnknown)
            {
                // Device can accept the data format. Set some visual cues on the UI...
                if (m_btwConfig.isOPPInstalled())
                {
                    fAllowed = true;
                }
            }
            m_btwConfig.ODS(false, "-MainWindow.isDataAllowed");
            return fAllowed;
        }

        public void onClickChk(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickChk");
            // The audio and visual boxes arm the notification Apply button, and the SCMS box arms
            // its own. The settings are saved only when Apply is clicked.
            if (sender == chkboxaudioNotify   || sender == chkboxvisualNotify )
            {
                btnApplyNotificationInfo.IsEnabled = true;
            }
            else if (sender == chkboxSCMS)
            {
                btnApplySCMS.IsEnabled = true;
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickChk");
        }

        public void onClickConfigureDevice(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickConfigureDevice");
            BTW_DEVICE_TYPE nttype = m_btwConfig.GetDeviceType();
            // Only phone and modem devices have a configuration action. Other types do nothing.
            switch (nttype)
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM:
                    m_btwConfig.ConfigureModem();
                    break;

                default:
                    break;
            }
            m_btwConfig.ODS(false, "-MainWindow.onClickConfigureDevice");
        }

        private void LoadLocalizedStrings()
        {
            m_btwConfig.ODS(false, "+MainWindow.LoadLocalizedStrings");
            // The first assignment is overwritten at once by the BTWConfig string.
            m_strAddaBluetoothDevice = "";
            m_strAddaBluetoothDevice = m_btwConfig.GetAddaBluetoothDeviceString();
            m_strShowBluetoothDevices = m_btwConfig.GetShowBluetoothDevicesString();
            m_strOpenBluetoothSettings = m_btwConfig.GetOpenBluetoothSettingsString();
            m_strTurnBluetoothAdapterOn = m_btwConfig.GetTurnBluetoothAdapterOnString();
            m_strTurnBluetoothAdapterOff = m_btwConfig.GetTurnBluetoothAdapterOffString();
            m_btwConfig.ODS(false, "-MainWindow.LoadLocalizedStrings");
        }
#endregion

#region Drag Drop Events
        private void phoneDragOver(object sender, System.Windows.DragEventArgs args)
        {
            m_btwConfig.ODS(false, "+MainWindow.phoneDragOver");
            // Setting Copy or None here decides the cursor the user sees. Handled stops the
            // default drag handling from resetting the effect.
            if (isDataAllowed(args))
            {
                args.Effects = System.Windows.DragDropEffects.Copy;
            }
            else
            {
                args.Effects = System.Windows.DragDropEffects.None;
            }
            args.Handled = true;
            m_btwConfig.ODS(false, "-MainWindow.phoneDragOver");
        }

        private void phoneDrop(object sender, System.Windows.DragEventArgs args)
        {
            m_btwConfig.ODS(false, "+MainWindow.phoneDrop");
            // Dropped files are sent directly. Other data is sent only for the Outlook format,
            // after being saved to files.
            if (args.Data.GetDataPresent(System.Windows.DataFormats.FileDrop, true))
            {
                String[] filenames = args.Data.GetData(System.Windows.DataFormats.FileDrop, true) as String[];
                string sbFileNames = "";
                foreach (string file in filenames)
                {
                    // Each path is quoted and followed by a space, so paths containing spaces stay
                    // whole. For example, "C:\a.txt" and "C:\b c.txt" become "\"C:\\a.txt\"
                    // \"C:\\b c.txt\" " with a trailing space.
                    sbFileNames += "\"" + file + "\" ";
                }
                m_btwConfig.SendFileToDevice(sbFileNames);
            }
            else
            {
                // Asks again which recognized format is present. Recognized formats other than
                // dsOutlook are accepted by DragOver but ignored here.
                dragDSFormat recvDataFormat = m_allowedDataTypes.isAllowedUpdate(args.Data.GetFormats());
                if (recvDataFormat != dragDSFormat.dsUnknown)
                {
                    if (recvDataFormat == dragDSFormat.dsOutlook)
                    {
                        MemoryStream memStream = args.Data.GetData(m_allowedDataTypes.getDragReadFormat(recvDataFormat), true) as MemoryStream;
                        byte[] memBytes = new byte[memStream.Length];
                        // The whole stream is read into the array, and nBufferSize holds the count
                        // actually read, which goes to BTWConfig with the data.
                        UInt32 nBufferSize = (uint)memStream.Read(memBytes, 0, (int)memStream.Length);

                        // The bytes are copied one by one into an ArrayList, each boxed, because
                        // SavePIMObjectsToFiles takes that collection type.
                        ArrayList dataarray = new ArrayList();
                        foreach (byte b in memBytes)
                        {
                            dataarray.Add(b);
                        }

                        ArrayList filenames = new ArrayList();
                        // BTWConfig writes the dropped items to files and fills filenames. Those
                        // paths are then quoted and sent like a file drop.
                        m_btwConfig.SavePIMObjectsToFiles((UInt32)recvDataFormat, dataarray, nBufferSize, ref filenames);

                        string sbFileNames = "";
                        foreach (string filename in filenames)
                        {
                            sbFileNames += "\"" + filename + "\" ";
                        }

                        m_btwConfig.SendFileToDevice(sbFileNames);
                    }
                }
            }
            m_btwConfig.ODS(false, "-MainWindow.phoneDrop");
        }

        public void onClickTurnAdapterOnOff(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickTurnAdapterOnOff");
            // Status update will be called in the callback from the stack ..
            Cursor = System.Windows.Input.Cursors.Wait;

            // The state is read again from the stack instead of trusting the stored flag, so a
            // change made outside this window is respected.
            m_bBluetoothRadioStatus = m_btwConfig.IsDeviceEnabled();
            if (m_bBluetoothRadioStatus == true)
            {
                // The link text and flag are flipped at once, so the link names the next action
                // right away.
                m_btwConfig.BluetoothEnableRadio(false);
                txtTurnAdapterOnOff.Text = m_strTurnBluetoothAdapterOn;
                m_bBluetoothRadioStatus = false;

            }
            else
            {
                m_btwConfig.BluetoothEnableRadio(true);
                txtTurnAdapterOnOff.Text = m_strTurnBluetoothAdapterOff;
                m_bBluetoothRadioStatus = true;
            }


            Cursor = System.Windows.Input.Cursors.Arrow;
            m_btwConfig.ODS(false, "-MainWindow.onClickTurnAdapterOnOff");
        }
   #endregion

#region Apply Button Events
        public void onClickApplyTypeInfo(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickApplyTypeInfo");
            // The button disables itself only when it was the sender. Other callers apply the
            // settings and leave it enabled.
            if (sender == btnApplyTypeInfo)
                btnApplyTypeInfo.IsEnabled = false;

            if (rbDontAccessContacts.IsChecked == true)
            {
                // Choosing "do not access" also clears the display-name box, so it is unchecked
                // when rbAccessContacts is chosen later.
                m_btwConfig.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_DONT_ACCESS);
                // Unchecking here means the box starts cleared when rbAccessContacts is chosen
                // later.
                chkIncludeDisplayNames.IsChecked = false;
            }
            else if (rbAccessContacts.IsChecked == true)
            {
                // With access on, the check box picks between plain access and access with display
                // names.
                if (chkIncludeDisplayNames.IsChecked == true)
                    m_btwConfig.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS_ALONG_WITH_DISPLAY_NAME);
                else
                    m_btwConfig.SetContactAccess(BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS);
            }

            // The same settings are saved for both the mono and the stereo headset configuration,
            // as in the other Apply handlers except SCMS.
            m_btwConfig.SaveMonoHeadsetConfig();
            m_btwConfig.SaveStereoHeadsetConfig();
            m_btwConfig.ODS(false, "-MainWindow.onClickApplyTypeInfo");
        }

        public void onClickApplyApplicationInfo(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickApplyApplicationInfo");
            if (sender == btnApplyApplicationInfo)
                btnApplyApplicationInfo.IsEnabled = false;

            // rbUseSkype maps to 0 and any other choice to 1. UISetConfigState reads the value
            // back with the same mapping.
            if (rbUseSkype.IsChecked == true)
            {
                m_btwConfig.SetDefaultSkypeApplication(0);
            }
            else
            {
                m_btwConfig.SetDefaultSkypeApplication(1);
            }

            m_btwConfig.SaveMonoHeadsetConfig();
            m_btwConfig.SaveStereoHeadsetConfig();
            m_btwConfig.ODS(false, "-MainWindow.onClickApplyApplicationInfo");
        }

        public void onClickApplyNotificationInfo(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickApplyNotificationInfo");
            if (sender == btnApplyNotificationInfo)
                btnApplyNotificationInfo.IsEnabled = false;

            // Each check box maps to 1 when checked and 0 otherwise. UISetConfigState treats any
            // nonzero value as checked.
            if (chkboxaudioNotify.IsChecked == true)
            {
                m_btwConfig.SetAudioNotification(1);
            }
            else
            {
                m_btwConfig.SetAudioNotification(0);
            }

            if (chkboxvisualNotify.IsChecked == true)
            {
                m_btwConfig.SetVisualNotification(1);
            }
            else
            {
                m_btwConfig.SetVisualNotification(0);
            }

            m_btwConfig.SaveMonoHeadsetConfig();
            m_btwConfig.SaveStereoHeadsetConfig();
            m_btwConfig.ODS(false, "-MainWindow.onClickApplyNotificationInfo");
        }

        public void onClickApplyAuthorizationInfo(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickApplyAuthorizationInfo");
            // Unlike the other Apply handlers, this one does nothing unless the sender is its own
            // button.
            if (sender == btnApplyAuthorizationInfo)
                btnApplyAuthorizationInfo.IsEnabled = false;
            else
            {
                return;
            }

            // The stack trust and the local flag are updated together, so IsDeviceAuthorized sees
            // the new choice without rereading the stack.
            if (rbRequireConfirmation.IsChecked == true)
            {
                m_btwConfig.SetDeviceTrust(false);
                m_bIsDeviceTrusted = false;
            }
            else if (rbAlwaysAllow.IsChecked == true)
            {
                m_btwConfig.SetDeviceTrust(true);
                m_bIsDeviceTrusted = true;
            }

            m_btwConfig.SaveMonoHeadsetConfig();
            m_btwConfig.SaveStereoHeadsetConfig();
            m_btwConfig.ODS(false, "-MainWindow.onClickApplyAuthorizationInfo");
        }

        public void onClickApplySCMSSetting(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+MainWindow.onClickApplySCMSSetting");
            // SCMS is 1 or 0 from the check box. The button is disabled whoever the sender was.
            if (chkboxSCMS.IsChecked == true)
            {
                m_btwConfig.SetSCMSSetting(1);
            }
            else
            {
                m_btwConfig.SetSCMSSetting(0);
            }

            btnApplySCMS.IsEnabled = false;
            // Only the stereo headset configuration stores the SCMS setting.
            m_btwConfig.SaveStereoHeadsetConfig();
            m_btwConfig.ODS(false, "-MainWindow.onClickApplySCMSSetting");
        }
#endregion

#region Sync UI with stack
        /// <summary>
        /// Sets the settings controls from the saved configuration. It runs once at startup, after
        /// m_bIsDeviceTrusted has been set.
        /// </summary>
        private void UISetConfigState()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetConfigState");
            // The Apply buttons start disabled because the controls now match what is saved.
            // onClickRB and onClickChk enable them again on user changes.
            btnApplyApplicationInfo.IsEnabled = false;
            btnApplyTypeInfo.IsEnabled = false;
            btnApplyAuthorizationInfo.IsEnabled = false;

            // DONT_ACCESS checks the "don't access" radio and disables the display-name box.
            // ACCESS checks "access" with the box cleared. Any other value checks "access" and
            // enables the box.
            BTW_HEADSET_CONTACT_ACCESS ConAccess = m_btwConfig.GetContactAccess();
            if (ConAccess == BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_DONT_ACCESS)
            {
                rbDontAccessContacts.IsChecked = true;
                chkIncludeDisplayNames.IsEnabled = false;
            }
            else if (ConAccess == BTW_HEADSET_CONTACT_ACCESS.BTW_HEADSET_CONTACT_ACCESS)
            {
                chkIncludeDisplayNames.IsChecked = false;
                rbAccessContacts.IsChecked = true;
            }

            else
            {
                chkIncludeDisplayNames.IsEnabled = true;
                rbAccessContacts.IsChecked = true;
            }

            // 0 selects rbUseSkype and any other value rbUseOtherApplication, matching
            // onClickApplyApplicationInfo.
            int SkypeApplication = m_btwConfig.GetDefaultSkypeApplication();
            if (SkypeApplication == 0)
            {
                rbUseSkype.IsChecked = true;
            }
            else
            {
                rbUseOtherApplication.IsChecked = true;
            }

            btnApplyNotificationInfo.IsEnabled = false;
            btnApplySCMS.IsEnabled = false;

            if (m_btwConfig.GetAudioNotification() != 0)
            {
                chkboxaudioNotify.IsChecked = true;
            }
            else
            {
                chkboxaudioNotify.IsChecked = false;
            }

            if (m_btwConfig.GetVisualNotification() != 0)
            {
                chkboxvisualNotify.IsChecked = true;
            }
            else
            {
                chkboxvisualNotify.IsChecked = false;
            }

            if (m_btwConfig.GetSCMSSetting() != 0)
                chkboxSCMS.IsChecked = true;
            else
                chkboxSCMS.IsChecked = false;

            // The trust flag was read by UICustomizeForDeviceType earlier in the constructor.
            if (m_bIsDeviceTrusted)
            {
                rbAlwaysAllow.IsChecked = true;
            }
            else
            {
                rbRequireConfirmation.IsChecked = true;
            }
            m_btwConfig.ODS(false, "-MainWindow.UISetConfigState");
        }

        /// <summary>
        /// Services are checked first, then the device type. Both steps only collapse or disable
        /// controls and never make one visible, so a control hidden by either stays hidden.
        /// </summary>
        private void UISetDeviceOperations()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetDeviceOperations");
            UISetDeviceOperationsByServices();
            UISetDeviceOperationsByDeviceType();
            m_btwConfig.ODS(false, "-MainWindow.UISetDeviceOperations");
        }

        /// <summary>
        /// Hides each operation whose service is not installed. Some controls need every one of
        /// several services to be missing. For example, the send item disappears only when FTP, BIP
        /// and OPP are all absent.
        /// </summary>
        private void UISetDeviceOperationsByServices()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetDeviceOperationsByServices");

            // Hands-free and headset services share the headset connect item and the applications
            // expander, so both must be missing to hide them.
            if (!m_btwConfig.isHandsFreeInstalled() &&
                    !m_btwConfig.isHeadsetInstalled())
            {
                listItemConnectDisconnectHeadSet.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
            }

            // The headset-type expander also stays visible when only the audio sink is installed.
            if (!m_btwConfig.isHandsFreeInstalled() &&
                    !m_btwConfig.isHeadsetInstalled() &&
                    !m_btwConfig.isAudioSinkInstalled())
            {
                expanderHeadsetType.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isAudioSourceInstalled())
            {
                listItemAudioSource.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isAudioSinkInstalled())
            {
                listItemConnectDisconnect.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isFTPInstalled())
            {
                listItemBrowseFiles.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isFTPInstalled() && !m_btwConfig.isBIPInstalled() && !m_btwConfig.isOPPInstalled())
            {
                listItemSendFile.Visibility = Visibility.Collapsed;
                expanderFTP.Visibility = Visibility.Collapsed;
            }

            // Without dial-up, the dial-up item is also disabled, and the configure link and dial
            // item go too. UIPresentationUpdate may then hide the tasks header.
            if (!m_btwConfig.isDialupInstalled())
            {
                listItemConnectDisconnectDialup.IsEnabled = false;
                listItemConnectDisconnectDialup.Visibility = Visibility.Collapsed;
                txtConfigureBTDevice.Visibility = Visibility.Collapsed;
                listItemConnectDialModem.Visibility = Visibility.Collapsed;
            }

            // PIM sync and SyncML both back these items, so each pair is hidden only when neither
            // is installed.
            if (!m_btwConfig.isPIMSyncInstalled() && !m_btwConfig.isSyncMLInstalled())
            {
                listItemBackupAddressBook.Visibility = Visibility.Collapsed;
                listItemRestoreAddressBook.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isPIMSyncInstalled() && !m_btwConfig.isSyncMLInstalled())
            {
                listItemSynctoComputer.Visibility = Visibility.Collapsed;
                txtSyncSettings.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isHeadsetAudioGatewayInstalled())
            {
                listItemConnectDisconnectSpeakerPhone.Visibility = Visibility.Collapsed;
            }

            if (!m_btwConfig.isVDPSourceInstalled())
            {
                listItemConnectDisconnectVDPSource.Visibility = Visibility.Collapsed;
            }
            m_btwConfig.ODS(false, "-MainWindow.UISetDeviceOperationsByServices");
        }

        /// <summary>
        /// Hides the sections that do not apply to the device type, on top of the service-based
        /// hiding done before.
        /// </summary>
        private void UISetDeviceOperationsByDeviceType()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetDeviceOperationsByDeviceType");
            BTW_DEVICE_TYPE nttype = m_btwConfig.GetDeviceType();
            // Computers keep the file and sync operations but lose every headset-related expander
            // and the dial and configure items.
            if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER)
            {
                txtConfigureBTDevice.Visibility = Visibility.Collapsed;
                expanderHeadsetType.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                expanderSCMSSettings.Visibility = Visibility.Collapsed;
                expanderNotifications.Visibility = Visibility.Collapsed;
                listItemConnectDialModem.Visibility = Visibility.Collapsed;
            }
            else if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE)
            {
                expanderHeadsetType.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                expanderSCMSSettings.Visibility = Visibility.Collapsed;
                expanderNotifications.Visibility = Visibility.Collapsed;
            }
            else if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET)
            {
                txtConfigureBTDevice.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                listItemConnectDialModem.Visibility = Visibility.Collapsed;
            }
            else if (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM)
            {
                expanderHeadsetType.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                expanderSCMSSettings.Visibility = Visibility.Collapsed;
                expanderNotifications.Visibility = Visibility.Collapsed;

                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                listItemConnectDialModem.Visibility = Visibility.Collapsed;
            }

            // IsSCMSVisible returning 0 hides the SCMS expander for any device type.
            if (0 == m_btwConfig.IsSCMSVisible())
            {
                expanderSCMSSettings.Visibility = Visibility.Collapsed;
            }

            // Headset types lose the dial, configure, applications, notifications and
            // authorization sections.
            if ((nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET)
                || (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET)
                || (nttype == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET)
            )
            {
                txtConfigureBTDevice.Visibility = Visibility.Collapsed;
                listItemConnectDialModem.Visibility = Visibility.Collapsed;
                expanderHeadsetApplications.Visibility = Visibility.Collapsed;
                expanderNotifications.Visibility = Visibility.Collapsed;
                expanderAuthorizations.Visibility = Visibility.Collapsed;

                // With the audio sink plus hands-free or headset installed, the separate headset
                // connect item is hidden. UISetDeviceState uses this collapsed state to treat the
                // audio as coming over SCO.
                if (m_btwConfig.isAudioSinkInstalled())
                {
                    if (m_btwConfig.isHandsFreeInstalled() || m_btwConfig.isHeadsetInstalled())
                    {
                        listItemConnectDisconnectHeadSet.Visibility = Visibility.Collapsed;
                    }
                }
            }

            m_btwConfig.ODS(false, "-MainWindow.UISetDeviceOperationsByDeviceType");
        }

        /// <summary>
        /// Shortens a path under the user's Documents folder for display. For example, with
        /// Documents at C:\Users\me\Documents, the path C:\Users\me\Documents\Inbox becomes
        /// Documents\Inbox. Other paths are returned unchanged.
        /// </summary>
        private String BeautifyRootFolder(String strRootFolder)
        {
            m_btwConfig.ODS(false, "+MainWindow.BeautifyRootFolder");
            String currRootFolder = strRootFolder;

            RegistryKey keyCU = Registry.CurrentUser.OpenSubKey("Software");
            RegistryKey keyExplorerHomeFolder = keyCU.OpenSubKey(@"Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
            // The Documents location is read from the "Personal" value of Explorer's Shell Folders
            // key for the current user.
            String myDocFolder = keyExplorerHomeFolder.GetValue("Personal") as String;
            keyExplorerHomeFolder.Close();
            keyCU.Close();
            String[] splitFolder = myDocFolder.Split(new string[] { @"\" }, StringSplitOptions.None);

            // StartsWith here is case-sensitive, so a stored path that differs only in letter case
            // is left in full form.
            if (currRootFolder.StartsWith(myDocFolder))
            {
                // Replace swaps every occurrence of the Documents path for its last folder name,
                // which the split above supplies.
                currRootFolder = currRootFolder.Replace(myDocFolder, splitFolder[splitFolder.Length - 1]);
            }
            m_btwConfig.ODS(false, "-MainWindow.BeautifyRootFolder");
            return currRootFolder;
        }

        private void UISetFTPConfig()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetFTPConfig");
            // Get ftp/opp/bip settings...
            m_btwConfig.ReadFileExchangeSettings();
            // Read right after ReadFileExchangeSettings, so it reflects the stored setting, not a
            // stale value.
            String rootFolder = m_btwConfig.GetRootFolder();

            // Is this folder under user's profile path..?
            String beautifiedFolder = BeautifyRootFolder(rootFolder);
            // Only the text box shows the shortened path. BTWConfig keeps the full root folder.
            txtFTPFolderName.Text = beautifiedFolder;
            m_btwConfig.ODS(false, "-MainWindow.UISetFTPConfig");
        }

        private String uiGetDeviceTypeString()
        {
            String retString = null;
            // Maps the device type to the text used as the first argument of the status strings.
            // Hi-fi audio, camera and unknown types all fall to the unknown-device text.
            switch (m_btwConfig.GetDeviceType())
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeComputer);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MONO_HEADSET:
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET:
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_UNIVERSAL_HEADSET:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeHeadset);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_MODEM:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypeModem);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePDA);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringDeviceTypePhone);
                    break;

                default:
                    retString = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevice);
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Rebuilds the connection display from the current service states. A connect or disconnect
        /// in progress shows the animation and returns early. Otherwise it shows connected or
        /// disconnected images with an optional battery level, then updates each service's button
        /// and text. It runs on the UI thread from startup, the click handlers, status callbacks
        /// and the headset timer.
        /// </summary>
        private void UISetDeviceState()
        {
            m_btwConfig.ODS(false, "+MainWindow.UISetFTPConfig");
            // Each service state is logged before any decision, so the log shows what the display
            // is based on.
            m_btwConfig.ODS(false, "Audio Sink  = " + m_btwConfig.getStereoHeadsetServiceState());
            m_btwConfig.ODS(false, "Headset  = " + m_btwConfig.getHeadsetServiceState());
            m_btwConfig.ODS(false, "AG Service  = " + m_btwConfig.getAGServiceState());
            m_btwConfig.ODS(false, "Dialup  = " + m_btwConfig.getDialupConnectionState());
            m_btwConfig.ODS(false, "Audio source= " + m_btwConfig.getAudioSourceState());
            m_btwConfig.ODS(false, "Video Source= " + m_btwConfig.getVDPSourceState());

            // If the service is connecting or disconnecting
            // just show animations...
            if (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING ||
                    m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING ||
                    m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING ||
                    m_btwConfig.getAGServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING ||
                    m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING ||
                    m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTING
               )
            {
                // Timer tick will call updateanimation...
                m_nElapsedCount = 1;
                // Any service in CONNECTING wins. Name, "(Connecting)" and the 200 ms animation
                // are shown, the battery display is cleared, and the per-service sections below
                // are skipped for this call.
                txtMyBTDeviceName.Text = m_btwConfig.getDeviceName();

                txtMyBTDeviceNameExt.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.stringConnecting) + ")";

                m_animationTimer.Interval = 200;
                m_animationTimer.Enabled = true;
                txtHeadsetBatteryLevel.Text = "";

                imageBTDeviceBattery.Source = null;
                return;
            }

            // Checked only when nothing is connecting. The display is the same as for connecting,
            // except for the "(Disconnecting)" text.
            if (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTING ||
                  m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTING ||
                  m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTING ||
                  m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTING ||
                   m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_DISCONNECTING
               )
            {
                // Timer tick will call updateanimation...
                m_nElapsedCount = 1;
                txtMyBTDeviceName.Text = m_btwConfig.getDeviceName();

                txtMyBTDeviceNameExt.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.StringDisconnecting) + ")";

                m_animationTimer.Interval = 200;
                m_animationTimer.Enabled = true;
                txtHeadsetBatteryLevel.Text = "";
                imageBTDeviceBattery.Source = null;
                return;
            }

            // Audio Sink should not be started seperately!
            // It should be "auto connected" with HF! refer #649
            bool fIsAudioOverSCO = false;
            // Both flags start false, and the block below may set them when the audio is treated
            // as coming over SCO.
            bool fIsAudioOverAcl = false;
            if (m_btwConfig.isAudioSinkInstalled())
            {
                // The SCO case needs the audio sink plus hands-free or headset, with the headset
                // item collapsed by UISetDeviceOperationsByDeviceType. Then only the stereo
                // service state decides whether the device counts as connected.
                if (m_btwConfig.isHandsFreeInstalled() || m_btwConfig.isHeadsetInstalled())
                {
                    // Usually we hide the Audio stream operation.
                    if (listItemConnectDisconnectHeadSet.Visibility == Visibility.Collapsed)
                    {
                        fIsAudioOverSCO = true;
                        if (m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
                        {
                            fIsAudioOverAcl = true;
                        }
                    }
                }
            }

            // Outside the SCO case, any single connected service is enough to show the connected
            // display.
            if (!fIsAudioOverSCO &&
                    (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED ||
                    m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED ||
                    m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED ||
                    m_btwConfig.getAGServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED ||
                    m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED ||
                    m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
               )
            {
                fIsAudioOverAcl = true;
            }

            if (fIsAudioOverAcl)
            {
                String batteryLevel = "";
                BitmapImage myBatteryImageData = null;
                // Batery level should be Obtained only
                // if stereo is connected..
                if (m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED
                    || m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
                {
                    // The battery is polled only while the mono or the stereo service is
                    // connected. With another service connected, the connected display shows no
                    // battery.
                    uint headsetBatteryLevel = m_btwConfig.GapGetBatteryLevel();
                    m_btwConfig.ODS(false, "Headset Battery Level= " + headsetBatteryLevel);
                    // A reading of 0 is retried every second until m_nElapsedCountHS reaches 10.
                    // For example, ten zero readings in a row leave the count at 10, and the
                    // eleventh stops the timer.
                    if (headsetBatteryLevel == 0)
                    {
                        m_btwConfig.ODS(false, "Headset Battery Level checking" + m_nElapsedCountHS);
                        if (m_nElapsedCountHS < 10)
                        {
                            // The interval is set only when the timer is off. An already running
                            // timer keeps its current interval.
                            if (!m_headsetTimer.Enabled)
                            {
                                m_headsetTimer.Interval = 1000;
                                m_headsetTimer.Enabled = true;
                            }
                            m_nElapsedCountHS++;
                        }
                        else
                        {
                            // Battery level cannot be obtained for some reason
                            m_headsetTimer.Enabled = false;
                            m_btwConfig.ODS(false, "Headset Battery Level checking timer has stopped");
                        }
                    }
                    else if (headsetBatteryLevel != 0)
                    {
                        // timer are separted because user experiance...
                        if (m_nElapsedCountHS > 0)
                        {
                            // After failed retries the timer is turned off so that the next step
                            // restarts it at the slow interval. For example, three zero readings
                            // followed by 80 reset the count and move polling from 1 second to 60
                            // seconds.
                            m_nElapsedCountHS = 0;
                            m_headsetTimer.Enabled = false;
                        }

                        if (!m_headsetTimer.Enabled)
                        {
                            m_headsetTimer.Interval = 60000;
                            m_headsetTimer.Enabled = true;
                        }

                        //Battery level is good. Obtained
                        wbtOSUtils myOsUtils = new wbtOSUtils();
                        // The label joins a library text, a space, the level and a percent sign.
                        batteryLevel = myOsUtils.GetStringFromBtrez(10247u) + " " + headsetBatteryLevel + "%";

                        // The five battery bitmaps are extracted from btrez.dll into the Resources
                        // folder on the first good reading only. Later readings reuse the files.
                        if (!m_bIconHSInitialized)
                        {
                            m_bIconHSInitialized = true;
                            String systemdir = Environment.GetEnvironmentVariable("windir");
                            bool retVal;
                            string filePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                            string appDir = Path.GetDirectoryName(filePath);
                            retVal = m_wbtosUtils.ExtractIconToBitmap(
                                2009,
                                systemdir + "\\system32\\btrez.dll",
                                appDir + @"\Resources\battery_0.bmp");
                            m_btwConfig.ODS(false, "Completed extracting battery icon retVal = " + retVal);
                            retVal = m_wbtosUtils.ExtractIconToBitmap(
                                2011,
                                systemdir + "\\system32\\btrez.dll",
                                appDir + @"\Resources\battery_1.bmp");
                            m_btwConfig.ODS(false, "Completed extracting battery icon retVal = " + retVal);
                            retVal = m_wbtosUtils.ExtractIconToBitmap(
                                2012,
                                systemdir + "\\system32\\btrez.dll",
                                appDir + @"\Resources\battery_2.bmp");
                            m_btwConfig.ODS(false, "Completed extracting battery icon retVal = " + retVal);
                            retVal = m_wbtosUtils.ExtractIconToBitmap(
                                2013,
                                systemdir + "\\system32\\btrez.dll",
                                appDir + @"\Resources\battery_3.bmp");
                            m_btwConfig.ODS(false, "Completed extracting battery icon retVal = " + retVal);
                            retVal = m_wbtosUtils.ExtractIconToBitmap(
                                2010,
                                systemdir + "\\system32\\btrez.dll",
                                appDir + @"\Resources\battery_4.bmp");
                            m_btwConfig.ODS(false, "Completed extracting battery icon retVal = " + retVal);
                        }

                        // The percentage picks one of five pictures: below 6 gives 0, below 36
                        // gives 1, below 66 gives 2, below 95 gives 3, and 95 or more gives 4. For
                        // example, 50 selects battery_2.bmp.
                        int iBatteryLevel = 0;
                        if (headsetBatteryLevel < 6)
                            iBatteryLevel = 0;
                        else if (headsetBatteryLevel < 36)
                            iBatteryLevel = 1;
                        else if (headsetBatteryLevel < 66)
                            iBatteryLevel = 2;
                        else if (headsetBatteryLevel < 95)
                            iBatteryLevel = 3;
                        else
                            iBatteryLevel = 4;

                        myBatteryImageData = new BitmapImage();
                        myBatteryImageData.BeginInit();
                        // The bitmap is read through siteoforigin from the files extracted next to
                        // the assembly.
                        myBatteryImageData.UriSource = new Uri("pack://siteoforigin:,,,/Resources/battery_" +
                             iBatteryLevel + ".bmp", UriKind.RelativeOrAbsolute);
                        myBatteryImageData.EndInit();
                    }
                }

                // I want to see the connected state for a while..
                Console.WriteLine("Entered Connected state");
                // Leaving the in-between states stops the animation, so the last frame is replaced
                // by the connected images below.
                m_animationTimer.Enabled = false;
                txtMyBTDeviceName.Text = m_btwConfig.getDeviceName();

                txtMyBTDeviceNameExt.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.StringConnected) + ")";

                BitmapImage BlueConnectedImage = null;
                BlueConnectedImage = new BitmapImage();

                BlueConnectedImage.BeginInit();
                BlueConnectedImage.UriSource = new Uri("pack://application:,,,/Resources/Connected.jpg", UriKind.RelativeOrAbsolute);

                BlueConnectedImage.EndInit();

                BitmapImage ConnectedImage = null;

                ConnectedImage = new BitmapImage();

                ConnectedImage.BeginInit();
                ConnectedImage.UriSource = new Uri("pack://application:,,,/Resources/BlueConnected.jpg", UriKind.RelativeOrAbsolute);

                ConnectedImage.EndInit();

                // The outer link images show one picture and the middle one the other, and the
                // disconnected branch mirrors this with its own pair.
                imageLink1.Source = BlueConnectedImage;
                imageLink2.Source = ConnectedImage;
                imageLink3.Source = BlueConnectedImage;

                // The battery text and image stay empty whenever no reading was obtained,
                // including while retries are still running.
                txtHeadsetBatteryLevel.Text = batteryLevel;
                imageBTDeviceBattery.Source = myBatteryImageData;
            }
            else
            {
                // With nothing connected, battery polling stops and the battery display is
                // cleared.
                m_headsetTimer.Enabled = false;

                txtMyBTDeviceName.Text = m_btwConfig.getDeviceName();

                txtMyBTDeviceNameExt.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.StringDisconnected) + ")";
                BitmapImage BlueConnectedImage = null;
                BlueConnectedImage = new BitmapImage();

                BlueConnectedImage.BeginInit();
                BlueConnectedImage.UriSource = new Uri("pack://application:,,,/Resources/NotConnected.jpg", UriKind.RelativeOrAbsolute);

                BlueConnectedImage.EndInit();

                BitmapImage ConnectedImage = null;

                ConnectedImage = new BitmapImage();

                ConnectedImage.BeginInit();
                ConnectedImage.UriSource = new Uri("pack://application:,,,/Resources/NotConnectedNoX.jpg", UriKind.RelativeOrAbsolute);

                ConnectedImage.EndInit();

                imageLink1.Source = ConnectedImage;
                imageLink2.Source = BlueConnectedImage;
                imageLink3.Source = ConnectedImage;
                txtHeadsetBatteryLevel.Text = "";
                imageBTDeviceBattery.Source = null;

            }

            // Audio-sink section. The button label follows the stereo service state. The text
            // depends on the device type and on whether audio was treated as coming over SCO, in
            // which case the hands-free texts are used.
            if (m_btwConfig.getStereoHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // I want to see the connected state for a while..
                Console.WriteLine("Stereo Headset Service Entered Connected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnect.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                if (m_btwConfig.GetDeviceType() == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET)
                {
                    if (fIsAudioOverSCO)
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeConnected),
                            m_btwConfig.getDeviceName());
                    }
                    else
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStereoHStConnected),
                                m_btwConfig.getDeviceName());
                    }
                }
                else
                {
                    if (fIsAudioOverSCO)
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeConnected),
                            m_btwConfig.getDeviceName());
                    }
                    else
                    {
                        txtConnectDisconnectBTDevice.Text =
                          String.Format(App.GetString(App.BTWUIExtResourceIDS.stringAudioSinkOperationConnected),
                              uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                    }
                }

                // Set to the stop-speakerphone text while the stereo service is connected. The AG
                // section below writes this text again whenever the audio gateway is installed.
                txtspeakerPhone.Text =
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStopComputerAsSpeakerPhone),
                      uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }
            else
            {
                Console.WriteLine("Stereo Headset Service Entered Disconnected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnect.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                if (m_btwConfig.GetDeviceType() == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_STEREO_HEADSET)
                {
                    if (fIsAudioOverSCO)
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeDisconnected),
                            m_btwConfig.getDeviceName());
                    }
                    else
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStereoHStDisconnected),
                                m_btwConfig.getDeviceName());
                    }
                }
                else
                {
                    if (fIsAudioOverSCO)
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeDisconnected),
                            m_btwConfig.getDeviceName());
                    }
                    else
                    {
                        txtConnectDisconnectBTDevice.Text =
                            String.Format(App.GetString(App.BTWUIExtResourceIDS.stringAudioSinkOperationDisconnected),
                                uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                    }
                }

                // Without the audio gateway, the speakerphone item is hidden here and again in the
                // AG section. Once hidden it is never shown again.
                if (!m_btwConfig.isHeadsetAudioGatewayInstalled())
                {
                    listItemConnectDisconnectSpeakerPhone.Visibility = Visibility.Collapsed;
                }
                else
                {
                    txtspeakerPhone.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringComputerAsSpeakerPhone),
                          uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                }
            }

            // Headset-service section. Computers use texts that take the type and name, and other
            // devices use the hands-free texts that take only the name.
            if (m_btwConfig.getHeadsetServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // I want to see the connected state for a while..
                Console.WriteLine("Mono Headset Service Entered Connected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnectHeadset.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                if (m_btwConfig.GetDeviceType() == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER)
                {
                    txtConnectDisconnectHeadset.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHFConnected),
                            uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                }
                else
                {
                    txtConnectDisconnectHeadset.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeConnected),
                            m_btwConfig.getDeviceName());
                }
            }
            else
            {
                Console.WriteLine("Mono Headset Service Entered Disconnected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnectHeadset.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                if (m_btwConfig.GetDeviceType() == BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER)
                {
                    txtConnectDisconnectHeadset.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHFDisconnected),
                            uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                }
                else
                {
                    txtConnectDisconnectHeadset.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringHandsFreeDisconnected),
                            m_btwConfig.getDeviceName());
                }
            }

            // Speakerphone section. The button and text follow the AG service state only when the
            // gateway is installed; otherwise the item is collapsed.
            if (m_btwConfig.getAGServiceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // I want to see the connected state for a while..
                Console.WriteLine("AG Service Entered Connected state");
                m_animationTimer.Enabled = false;
                if (!m_btwConfig.isHeadsetAudioGatewayInstalled())
                {
                    listItemConnectDisconnectSpeakerPhone.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnConnectDisconnectSpeakerPhone.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                    txtspeakerPhone.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStopComputerAsSpeakerPhone),
                          uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                }
            }
            else
            {
                m_animationTimer.Enabled = false;
                if (!m_btwConfig.isHeadsetAudioGatewayInstalled())
                {
                    listItemConnectDisconnectSpeakerPhone.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btnConnectDisconnectSpeakerPhone.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                    txtspeakerPhone.Text =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringComputerAsSpeakerPhone),
                          uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
                }
            }

            // Dial-up section. It sets the button label and the connect or disconnect text for the
            // current dial-up state.
            if (m_btwConfig.getDialupConnectionState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // I want to see the connected state for a while..
                Console.WriteLine("Dialup Service Entered Connected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnectDialup.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                txtConnectDisconnectDialup.Text =
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringDisconnectFromDialup),
                        uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }
            else
            {
                m_animationTimer.Enabled = false;
                btnConnectDisconnectDialup.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                txtConnectDisconnectDialup.Text =
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringConnecttoDialup),
                        uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }

            // Audio-source section. A connected state offers to stop using the computer as the
            // speaker system, and any other state offers to start.
            if (m_btwConfig.getAudioSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // I want to see the connected state for a while..
                Console.WriteLine("Audio Source Entered Connected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnectAudioSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                txtConnectDisconnectAudioSource.Text =
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStopUsingThisComputerAsSpeakerSystem),
                        uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }
            else
            {
                m_animationTimer.Enabled = false;
                btnConnectDisconnectAudioSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                txtConnectDisconnectAudioSource.Text =
                  String.Format(App.GetString(App.BTWUIExtResourceIDS.stringUseThisComputerAsSpeakerSystem),
                      uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }

            // Video-source section. A connected state offers to stop video capture, and any other
            // state offers to start it. Each section also disables the animation timer again.
            if (m_btwConfig.getVDPSourceState() == BTW_ITEM_STATE.BTW_ITEM_STATE_CONNECTED)
            {
                // Iwant to see the connected state for a while..
                Console.WriteLine("VDP Source Entered Connected state");
                m_animationTimer.Enabled = false;
                btnConnectDisconnectVDPSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringDisconnect);
                txtVDPSource.Text = String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStopVideoCapture),
                    uiGetDeviceTypeString(), m_btwConfig.getDeviceName());
            }
            else
            {
                m_animationTimer.Enabled = false;
                btnConnectDisconnectVDPSource.Content = App.GetString(App.BTWUIExtResourceIDS.stringConnect);
                txtVDPSource.Text = String.Format(App.GetString(App.BTWUIExtResourceIDS.stringStartVideoCapture),
                    uiGetDeviceTypeString(), m_btwConfig.getDeviceName());

            }
            m_btwConfig.ODS(false, "-MainWindow.UISetFTPConfig");
        }
#endregion
        }
}
