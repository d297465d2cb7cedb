/*
 * Startup code for the WPF application. It reads /name=value command-line arguments, records the
 * device address, and shuts down if the arguments are missing or malformed, or if another instance
 * for the same device is already running. It finds another instance through WMI command lines and
 * raises its window through user32 calls; if there is none, it shows mainWindow. It also offers
 * static helpers used across the UI: GetString turns a resource ID enum into its localised string,
 * and ShowMessage shows a modal UIMessage. m_sdeviceAddr must be set by app_Startup before
 * IsAppAlreadyRunning reads it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.Runtime.InteropServices;
using wbtapiM;

namespace BTWUIExt
{
    public partial class App : Application
    {
        /// <summary>
        /// The user32 imports are used only by IsAppAlreadyRunning to restore and raise the window
        /// of the instance it finds.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// These are the nCmdShow values of ShowWindow; SW_RESTORE (9) returns a minimised window
        /// to its earlier size and position.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        /// <summary>
        /// This is null until app_Startup sees a /deviceAddr argument, and app_Startup ends the
        /// application if it is still null after parsing.
        /// </summary>
        public static string m_sdeviceAddr;
        public static System.Windows.Controls.Image m_imageDevice;
        public static BTWConfig m_btwConfig;

        /// <summary>
        /// Each value is the numeric key of a string resource, so every number must be unique and
        /// must have a matching entry in the resources. Names are used exactly as declared,
        /// including the ones that start with a capital S.
        /// </summary>
        public enum BTWUIExtResourceIDS
        {
            stringNotSupported = 1,
            stringPDABackupObjectPickerCaption = 2,
            stringBackupObjectPickerCaption = 3,
            stringBackingup = 4,
            stringContacts = 5,
            stringItemsBackedupSuccessfully = 6,
            stringNotes = 7,
            stringOF = 8,
            stringCalendar = 9,
            stringBackupSuccessful = 10,
            stringGeneralMessageCaption = 11,
            stringBackupFailed = 12,
            stringStartBackup = 13,
            stringCancelBackup = 14,
            stringEmail = 15,
            stringNoObjectstoBackup = 16,
            stringBackup = 17,
            stringNoDeviceBackups = 18,
            stringSend = 19,
            stringDeviceMissingorNotPaired = 20,
            stringGeneralInitError = 21,
            stringComputerMainWindowCaption = 22,
            stringComputerMainWindowSummary = 23,
            stringComputerMainWindowOperationsCaption = 24,
            stringAudioSinkOperationDisconnected = 25,
            stringComputerMainWindowSyncToComputer = 26,
            stringComputerMainWindowBackup = 27,
            stringComputerMainWindowRestore = 28,
            stringComputerMainWindowBrowse = 29,
            stringComputerMainWindowSendFiles = 30,
            stringHandsFreeMainWindowCaption = 31,
            stringHandsFreeMainWindowSummary = 32,
            stringHandsFreeMainWindowOperationsCaption = 33,
            stringHandsFreeMainWindowSyncToComputer = 34,
            stringHandsFreeMainWindowBackup = 35,
            stringHandsFreeMainWindowRestore = 36,
            stringHandsFreeMainWindowBrowse = 37,
            stringHandsFreeMainWindowSendFiles = 38,
            stringStereoHstMainWindowCaption = 39,
            stringStereoHstMainWindowSummary = 40,
            stringStereoHstMainWindowOperationsCaption = 41,
            stringStereoHstMainWindowSyncToComputer = 42,
            stringStereoHstMainWindowBackup = 43,
            stringStereoHstMainWindowRestore = 44,
            stringStereoHstMainWindowBrowse = 45,
            stringStereoHstMainWindowSendFiles = 46,
            stringPhoneMainWindowCaption = 47,
            stringPhoneMainWindowSummary = 48,
            stringPhoneMainWindowOperationsCaption = 49,
            stringPhoneMainWindowSyncToComputer = 50,
            stringPhoneMainWindowBackup = 51,
            stringPhoneMainWindowRestore = 52,
            stringPhoneMainWindowBrowse = 53,
            stringPhoneMainWindowSendFiles = 54,
            stringModemMainWindowCaption = 55,
            stringModemMainWindowSummary = 56,
            stringSync = 57,
            stringSyncFailed = 58,
            stringSyncSuccessful = 59,
            stringSyncTimedout = 60,
            stringSyncAuthFailure = 61,
            stringSyncConnectionDropped = 62,
            stringSynchronizing = 63,
            stringItemsSyncedSuccessfully = 64,
            stringStartSync = 65,
            stringCancelSync = 66,
            stringPDASyncObjectPickerCaption = 67,
            stringComputerSyncObjectPickerCaption = 68,
            stringPhonesyncWindowCaption = 69,
            stringPDAsyncWindowCaption = 70,
            stringCannotSelectFolder = 71,
            stringFolderSelected = 72,
            stringFollowing = 73,
            stringDefault = 74,
            stringNoNotesFolderSelected = 75,
            stringNoEmailFolderSelected = 76,
            stringNoCalendarFolderSelected = 77,
            stringNoContactsFolderSelected = 78,
            stringConnectAudioSource = 79,
            stringConnect = 80,
            StringConnected = 81,
            stringConnecting = 82,
            stringDisconnectAudioSource = 83,
            stringDisconnect = 84,
            StringDisconnected = 85,
            StringDisconnecting = 86,
            stringConnecttoDialup = 87,
            stringDisconnectFromDialup = 88,
            stringComputerAsSpeakerPhone = 89,
            stringStopComputerAsSpeakerPhone = 90,
            stringHandsFreeDisconnected = 91,
            stringHFDisconnected = 92,
            stringHandsFreeConnected = 93,
            stringHFConnected = 94,
            stringStereoHStDisconnected = 95,
            stringAudioSinkOperationConnected = 96,
            stringAuthorizationRequired = 97,
            stringStereoHStConnected = 98,
            stringDeviceAuthorization = 99,
            stringNoPIMSEnabled = 100,
            stringChangeFTPFolderCaption = 101,
            stringPDAMainWindowSendFiles = 102,
            stringPDAMainWindowBrowse = 103,
            stringPDAMainWindowRestore = 104,
            stringPDAMainWindowBackup = 105,
            stringPDAMainWindowSyncToComputer = 106,
            stringPDAMainWindowOperationsCaption = 107,
            stringPDAMainWindowSummary = 108,
            stringPDAMainWindowCaption = 109,
            stringUnknownDeviceMainWindowSendFiles = 110,
            stringUnknownDeviceMainWindowBrowse = 111,
            stringUnknownDeviceMainWindowRestore = 112,
            stringUnknownDeviceMainWindowBackup = 113,
            stringUnknownDeviceMainWindowSyncToComputer = 114,
            stringUnknownDeviceMainWindowOperationsCaption = 115,
            stringUnknownDeviceMainWindowSummary = 116,
            stringUnknownDeviceMainWindowCaption = 117,
            stringUniversalHstMainWindowSendFiles = 118,
            stringUniversalHstMainWindowBrowse = 119,
            stringUniversalHstMainWindowRestore = 120,
            stringUniversalHstMainWindowBackup = 121,
            stringUniversalHstMainWindowSyncToComputer = 122,
            stringUniversalHstMainWindowOperationsCaption = 123,
            stringUniversalHstMainWindowSummary = 124,
            stringUniversalHstMainWindowCaption = 125,
            stringModemMainWindowSendFiles = 126,
            stringModemMainWindowBrowse = 127,
            stringModemMainWindowRestore = 128,
            stringModemMainWindowBackup = 129,
            stringModemMainWindowSyncToComputer = 130,
            stringModemMainWindowOperationsCaption = 131,
            stringTODO = 132,
            stringAppointment = 133,
            stringComputerPimObjectPickerDescription = 134,
            stringComputerPimObjectPickerCaption = 135,
            stringComputerPimObjectPickerTitle = 136,
            stringPDAPimObjectPickerDescription = 137,
            stringPDAPimObjectPickerCaption = 138,
            stringPDAPimObjectPickerTitle = 139,
            stringFoundMessage1 = 140,
            stringFoundMessage = 141,
            stringFound = 142,
            stringDeleteBackup = 143,
            stringConfirmDeleteBackup = 144,
            stringRestoring = 145,
            stringHandsFreesyncWindowCaption = 146,
            stringStereoHstsyncWindowCaption = 147,
            stringUniversalHstsyncWindowCaption = 148,
            stringUnknownDevicesyncWindowCaption = 149,
            stringModemsyncWindowCaption = 150,
            stringComputersyncWindowCaption = 151,
            stringStartVideoCapture = 152,
            stringStopVideoCapture = 153,
            stringStartingBackup = 154,
            stringErrorConnectingDevice = 155,
            stringConnectionError = 156,
            stringCouldNotCompleteOperation = 157,
            stringUseThisComputerAsSpeakerSystem = 158,
            stringUseThisComputerAsHeadsetOrSpeaker = 159,
            stringBackupItems = 160,
            stringRestoreItems = 161,
            stringSynchronizeItems = 162,
            stringBrowseItems = 163,
            stringSendFileItems = 164,
            stringConnectToInternet = 165,
            stringCallPhoneNumber = 166,
            stringListenAudiofromDevice = 167,
            stringDeviceTypeComputer = 168,
            stringDeviceTypeHeadset = 169,
            stringDeviceTypePhone = 170,
            stringDeviceTypeModem = 171,
            stringUnknownDevice = 172,
            stringDeviceTypePDA = 173,
            stringStopUsingThisComputerAsSpeakerSystem = 174,
            stringOK = 175,
            stringCancel = 176,
            stringYes = 177,
            stringNo = 178,
            stringNoRadio = 179,
            stringDeviceNotPaired = 180,
            stringBackupDisconnectHFPDun = 181,
            stringCameraMainWindowOperationsCaption = 182,
            stringCameraMainWindowSummary = 183,
            stringCameraMainWindowCaption = 184,
        }



        /// <summary>
        /// The resources are keyed by the decimal ID string, so stringOF (8) is looked up as "8".
        /// FindResource throws when the key is missing.
        /// </summary>
        public static string GetString(BTWUIExtResourceIDS resourceID)
        {
            // The enum is cast to its integer so the key is its decimal text; for example,
            // stringCancel (176) becomes "176".
            Int32 ivalue = (Int32)resourceID;
            // The cast also throws if the resource under that key exists but is not a string.
            return (String)App.Current.FindResource(ivalue.ToString());
        }

        /// <summary>
        /// Looks for another process whose command line contains both this executable's name and
        /// the same device address, so only one instance runs per device. When one is found, its
        /// window is brought forward and true is returned.
        /// </summary>
        public static bool IsAppAlreadyRunning()
        {
            // This stays false unless another process matches, so the caller goes on to open the
            // main window.
            bool retval = false;
            // See if the app is already running...
            String commandLineArguments = "";

            // app_Startup calls this only after a device address is set, so this check is met on
            // that path.
            if (m_sdeviceAddr != null)
            {
                commandLineArguments = m_sdeviceAddr;
            }

            // The current process is needed twice: its Id excludes this instance from the search,
            // and its ProcessName is the text looked for in the other command lines.
            Process myProcess = Process.GetCurrentProcess();
            // The process list is a snapshot taken before the WMI query. A matching process that
            // starts in between is still counted as running, but its window is not raised.
            Process[] processList = Process.GetProcesses();

            // A default ManagementScope points at the local machine's root\cimv2 namespace, where
            // Win32_Process lives.
            ManagementScope oManagementScope = new ManagementScope();
            ObjectQuery oObjectQuery = new ObjectQuery("Select * from Win32_Process");

            ManagementObjectSearcher oManagementObjectSearcher = new ManagementObjectSearcher(oObjectQuery);
            // WMI is used because Process does not expose the command line. A process with no
            // readable command line is skipped.
            ManagementObjectCollection oCollection = oManagementObjectSearcher.Get();
            foreach (ManagementObject oManagementObject in oCollection)
            {
                // ProcessId comes back as a boxed WMI value, so it is turned into text and parsed
                // to compare with Process.Id.
                int processId = int.Parse(oManagementObject["ProcessId"].ToString());
                if (myProcess.Id != processId)
                {
                    Object commandLine = oManagementObject["CommandLine"];
                    if (commandLine != null)
                    {
                        String processcommandLine = commandLine.ToString();
                        // This is a substring test, so a running address that contains this one as
                        // part of a longer value also matches.
                        if (processcommandLine.Contains(myProcess.ProcessName) && processcommandLine.Contains(commandLineArguments))
                        {
                            // The WMI result gives only the ID, so the matching Process object is
                            // looked up to get its window handle.
                            foreach (Process p in processList)
                            {
                                if (p.Id == processId)
                                {
                                    // MainWindowHandle is IntPtr.Zero when the process has no main
                                    // window, and then no window is raised.
                                    IntPtr windowHandle = p.MainWindowHandle;

                                    // There could be instances when the process is minimized to the tray. In such cases we need to 
                                    // set the window to have focus instead of just assigning focus (which does not work for minimized
                                    // windows)
                                    if (IsIconic(windowHandle))
                                    {
                                        // The window is minimized, restore it
                                        ShowWindowAsync(windowHandle, SW_RESTORE);
                                    }

                                    // The return value is ignored, so the method still returns
                                    // true even if Windows does not change the foreground window.
                                    SetForegroundWindow(windowHandle);
                                }
                            }
                            // The loop stops at the first match, so only one existing instance is
                            // brought forward.
                            retval = true;
                            // Stopping here also skips the WMI objects that have not been read
                            // yet.
                            break;
                        }
                    }
                }
            }
            // The result is true as soon as one matching process is found, even when its window
            // could not be raised.
            return retval;
        }

        //
        // Shows our custom message dialog.
        //
        public static MessageBoxResult ShowMessage(Window owner, String strTitle,
                           String strMessage, MessageBoxButton buttons)
        {
            // UIMessage takes the message before the title, which is the reverse of this method's
            // parameters.
            UIMessage message = new UIMessage(buttons, strMessage, strTitle);
            // A null owner is allowed, and the dialog then opens with no owner window.
            if (owner != null)
            {
                message.Owner = owner;
            }
            // ShowDialog blocks until the dialog closes, so m_result is read only after the user
            // has answered.
            message.ShowDialog();
            return message.m_result;
        }
 
        /// <summary>
        /// The arguments arrive in e.Args without the program name, so an empty array means nothing
        /// was passed.
        /// </summary>
        private void app_Startup(object sender, StartupEventArgs e)
        {
            // Shutdown only requests the exit, so each path that ends the application returns at
            // once: the main window is created only at the end, once the arguments are good.
            if (e.Args.Length == 0)
            {
                // A Windows Forms message box is used here because no WPF window exists yet.
                System.Windows.Forms.MessageBox.Show("No command line arguments were passed.  Pass /deviceAddr=<deviceaddr>. Example, BTWMHstUIExt /deviceAddr=00aabbccddee");
                Shutdown();
                return;
            }
            else
            {
                // parse the command line arguments!
                String pattern = @"(?<argname>/\w+)=(?<argvalue>\w+)";
                foreach (String arg in e.Args)
                {
                    // The pattern is not anchored and \w+ stops at any non-word character. For
                    // example, "/deviceAddr=00aabbccddee" gives argname "/deviceAddr" and argvalue
                    // "00aabbccddee", while "/deviceAddr=00:aa:bb" gives only "00".
                    Match m = Regex.Match(arg, pattern);
                    if (m.Success)
                    {
                        // The name keeps its leading slash and is compared case-sensitively, so
                        // "/deviceaddr" falls into no case and is ignored.
                        string argName = m.Groups["argname"].Value;
                        // Unknown /name=value arguments are ignored. An argument that does not
                        // match the pattern ends the application.
                        switch (argName)
                        {
                            case "/deviceAddr":
                                // If /deviceAddr appears more than once, the last one wins.
                                m_sdeviceAddr = m.Groups["argvalue"].Value;
                                break;
                        }
                    }
                    else
                    {
                        // Exit the app!!
                        Shutdown();
                        return;
                    }
                }
                // Check if the app is already running if so, bring up that window and shut this one down!
                // Without a device address there is nothing to run or to look for.
                if (m_sdeviceAddr == null || IsAppAlreadyRunning())
                {
                    // The other instance has already been brought forward, so this one only needs
                    // to exit.
                    Shutdown();
                    return;
                }
            }
            // The main window is created only once the device address is known and no other
            // instance has it, so mainWindow can rely on m_sdeviceAddr being set.
            new mainWindow().Show();
        }
    }
}
