/*
 * Lets the user pick which kinds of device data (contacts, calendar, email, notes) to back up,
 * runs the backup on a separate STA thread, and shows progress for each kind. The constructor
 * extracts icons from system executables into bitmaps beside the assembly and loads them. It then
 * enables only the kinds the config reports as supported. onClickBackup copies the checkbox states
 * into the m_f* flags and starts backupThread, which calls BackupDevice with two static callbacks.
 * Each callback gets the window back through userData, stores its values in shared fields and
 * synchronously invokes onBackupStatus on the UI thread. When BackupDevice returns, onUIReset is
 * queued to the UI thread to clear the progress display and report the result; a click while the
 * button shows the cancel text aborts instead.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using wbtapiM;
using System.IO;
using System.Threading;

namespace BTWUIExt
{
    public partial class backupObjectPicker : Window
    {
        #region Member Variables
        /// <summary>
        /// Fields from here through m_nAction are written by the backup callbacks on the worker
        /// thread and read by onBackupStatus on the UI thread; each callback waits for that update,
        /// so the next callback cannot overwrite them first.
        /// </summary>
        bool m_fObjectStatus;
        uint m_dwObjectType;
        uint m_nCurrent;
        uint m_nTotal;
        string m_strObjectName;
        uint m_nAction;
        /// <summary>
        /// These four selections are written on the UI thread in onClickBackup before the worker
        /// thread starts, and backupThread passes them unchanged to BackupDevice.
        /// </summary>
        bool m_fNotes;
        bool m_fContact;
        bool m_fEmail;
        bool m_fCalendar;

        bool m_fAborted;                                                                                // Flag that specifies Backup is Aborted or Not

        /// <summary>
        /// Set when the worker thread starts and cleared by onUIReset, so a new backup cannot
        /// start before a cancelled one has returned.
        /// </summary>
        bool m_fBackupRunning;

        /// <summary>
        /// Result of BackupDevice, written on the worker thread before onUIReset is queued, and
        /// read by onUIReset to choose between the success and failure messages.
        /// </summary>
        BTW_CONFIG_RETCODE m_ret;
        /// <summary>
        /// Supplies logging through ODS, the capability checks, the device type and the backup and
        /// abort calls; it is supplied by the caller and not created here.
        /// </summary>
        BTWConfig m_btwConfig;
        #endregion Member Variables

        #region constructor and UI Customize method

        public backupObjectPicker(BTWConfig btwConfig)
        {
            InitializeComponent();

            m_btwConfig = btwConfig;

            m_btwConfig.ODS(false, "+backupObjectPicker.backupObjectPicker");

            wbtOSUtils osUtils = new wbtOSUtils();

            String ProgramFiles = Environment.GetEnvironmentVariable("programfiles");
            String windir = Environment.GetEnvironmentVariable("windir");
            // Each icon is written as a .bmp into a Resources folder beside the executing assembly
            // and then read back through a siteoforigin pack URI, which resolves against the
            // application's launch folder, so the file loaded is the one written here only when
            // this assembly sits in that folder.
            String wabexePath = ProgramFiles + "\\Windows Mail\\wab.exe";
            String path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            String dir = System.IO.Path.GetDirectoryName(path);

            osUtils.ExtractIconToBitmap(1, wabexePath, dir + "\\Resources\\contacts.bmp");
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri("pack://siteoforigin:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageContact.Source = bi;

            String wincalPath = ProgramFiles + "\\Windows Calendar\\wincal.exe";
            osUtils.ExtractIconToBitmap(100, wincalPath, dir + "\\Resources\\calendar.bmp");
            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri("pack://siteoforigin:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageCalendar.Source = bi;

            String winmailPath = ProgramFiles + "\\Windows Mail\\winmail.exe";
            osUtils.ExtractIconToBitmap(2, winmailPath, dir + "\\Resources\\email.bmp");
            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri("pack://siteoforigin:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageEmail.Source = bi;
            // The notes icon is taken from the same calendar executable as the calendar icon, at a
            // different icon index.
            osUtils.ExtractIconToBitmap(117, wincalPath, dir + "\\Resources\\notes.bmp");
            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri("pack://siteoforigin:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageNotes.Source = bi;

            String cancelPath = windir + "\\system32\\synccenter.dll";

            String syncPath = windir + "\\system32\\mblctr.exe";
            // When mblctr.exe is absent nothing is extracted for the backup image and the image
            // control is collapsed instead of showing a stale or missing bitmap.
            FileInfo fInfo = new FileInfo(syncPath);
            if (fInfo.Exists)
            {

                osUtils.ExtractIconToBitmap(180, syncPath, dir + "\\Resources\\backupplain.bmp");
                osUtils.ExtractIconToBitmap(181, syncPath, dir + "\\Resources\\backupcheck.bmp");

                bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri("pack://siteoforigin:,,,/Resources/backupplain.bmp", UriKind.RelativeOrAbsolute);
                bi.EndInit();

                // Bytes per row: a 32x32 image at 32 bits per pixel gives a stride of 32 * 32 / 8
                // = 128 bytes and a 32 * 128 = 4096 byte buffer.
                int stride = bi.PixelWidth * bi.Format.BitsPerPixel / 8;
                byte[] pixelBitmap = new byte[bi.PixelHeight * stride];
                bi.CopyPixels(pixelBitmap, stride, 0);

                int i;
                // Starts at the first pixel and steps one pixel at a time. The alpha byte is
                // written at offset i + 3, so this assumes 4 bytes per pixel in BGRA order, which
                // matches the Bgra32 format passed to BitmapSource.Create below.
                for (i = 0; i < (bi.PixelHeight * stride); i = i + (bi.Format.BitsPerPixel / 8))
                {
                    // Blue, green and red of each pixel are compared with the top-left pixel; a
                    // match gets alpha 0. If the top-left pixel is white, every white pixel
                    // becomes transparent, including any white inside the icon itself.
                    if ((pixelBitmap[i] == pixelBitmap[0]) && (pixelBitmap[i + 1] == pixelBitmap[1]) &&
                        (pixelBitmap[i + 2] == pixelBitmap[2]))
                    {
                        pixelBitmap[i + 3] = 0;
                    }
                }
                // make the colour of the first pixel transparent.  
                BitmapSource bs = BitmapSource.Create(
                                    bi.PixelWidth,
                                    bi.PixelHeight,
                                    bi.DpiX,
                                    bi.DpiY,
                                    System.Windows.Media.PixelFormats.Bgra32,
                                    bi.Palette,
                                    pixelBitmap,
                                    stride);

                imageBackup.Source = bs;
            }
            else
            {
                imageBackup.Visibility = Visibility.Collapsed;
            }

            osUtils.ExtractIconToBitmap(1004, cancelPath, dir + "\\Resources\\cancel.bmp");

            // Each kind follows the same pattern: if supported, its row is enabled and
            // pre-checked; if not, it is disabled, unchecked and its status line shows the
            // not-supported text in brackets, so onClickBackup never selects it.
            if (m_btwConfig.canBackupCalendar())
            {
                listItemCalendar.IsEnabled = true;
                chkCalendar.IsChecked = true;
            }
            else
            {
                listItemCalendar.IsEnabled = false;
                chkCalendar.IsChecked = false;
                backupCalendarStatus.Visibility = Visibility.Visible;
                backupCalendarStatus.IsEnabled = false;
                backupCalendarStatus.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.stringNotSupported) + ")";
            }
            if (m_btwConfig.canBackupContacts())
            {
                listItemContact.IsEnabled = true;
                chkContact.IsChecked = true;
            }
            else
            {
                listItemContact.IsEnabled = false;
                chkContact.IsChecked = false;
                backupContactStatus.Visibility = Visibility.Visible;
                backupContactStatus.IsEnabled = false;
                backupContactStatus.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.stringNotSupported) + ")";
            }
            if (m_btwConfig.canBackupEmail())
            {
                listItemEmail.IsEnabled = true;
                chkEmail.IsChecked = true;
            }
            else
            {
                listItemEmail.IsEnabled = false;
                chkEmail.IsChecked = false;
                backupEmailStatus.Visibility = Visibility.Visible;
                backupEmailStatus.IsEnabled = false;
                backupEmailStatus.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.stringNotSupported) + ")";
            }
            if (m_btwConfig.canBackupNotes())
            {
                listItemNotes.IsEnabled = true;
                chkNotes.IsChecked = true;
            }
            else
            {
                listItemNotes.IsEnabled = false;
                chkNotes.IsChecked = false;
                backupNotesStatus.Visibility = Visibility.Visible;
                backupNotesStatus.IsEnabled = false;
                backupNotesStatus.Text = "(" + App.GetString(App.BTWUIExtResourceIDS.stringNotSupported) + ")";
            }

            // Runs after InitializeComponent because it writes to txtBackupCaption and sets the
            // window Icon.
            UICustomizeForDeviceType();

            m_btwConfig.ODS(false, "-backupObjectPicker.backupObjectPicker");
        }

        /// <summary>
        /// Chooses the window icon and caption from the device type. The phone case changes only
        /// the icon, keeping the caption from the markup, and any other device type leaves uri null
        /// so neither is changed.
        /// </summary>
        void UICustomizeForDeviceType()
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.UICustomizeForDeviceType");

            Uri uri = null;

            BTW_DEVICE_TYPE deviceType = m_btwConfig.GetDeviceType();
            switch (deviceType)
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                    uri = new Uri("pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PPC:
                    uri = new Uri("pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);

                    this.txtBackupCaption.Text = App.GetString(
                                                    App.BTWUIExtResourceIDS.stringPDABackupObjectPickerCaption);
                    break;

                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_DESKTOP:
                    this.txtBackupCaption.Text = App.GetString(
                                                    App.BTWUIExtResourceIDS.stringBackupObjectPickerCaption);
                    uri = new Uri("pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
                    break;
            }

            if (uri != null)
            {
                this.Icon = BitmapFrame.Create(uri);
            }

            m_btwConfig.ODS(false, "-backupObjectPicker.UICustomizeForDeviceType");
        }
        #endregion constructor and UI Customize method
        #region dialog handlers
        /// <summary>
        /// Keeps the backup button usable only while at least one kind is checked. IsChecked is a
        /// nullable bool, so "!= true" treats both false and an indeterminate null as unchecked.
        /// </summary>
        public void onClickCheckbox(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onClickCheckbox");

            if ((chkNotes.IsChecked != true) &&
                (chkContact.IsChecked != true) &&
                (chkEmail.IsChecked != true) &&
                (chkCalendar.IsChecked != true))
            {
                btnBackup.IsEnabled = false;
            }
            else
            {
                btnBackup.IsEnabled = true;
            }
            m_btwConfig.ODS(false, "-backupObjectPicker.onClickCheckbox");
        }


        #endregion dialog handlers
        #region backup thread handlers
        /// <summary>
        /// Parameterless signature shared by onBackupStatus and onUIReset so both can be posted to
        /// the window's dispatcher.
        /// </summary>
        private delegate void backupStatusDelegate();
        /// <summary>
        /// Runs on the UI thread through the dispatcher. It reads the shared fields, which the
        /// calling callback set and does not change until this returns.
        /// </summary>
        public void onBackupStatus()
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onBackupStatus");

            // Set Back The Cursor of Backup Button to Arrow Root
            btnBackup.Cursor = Cursors.Arrow;

            // After a cancel, the callbacks that are still arriving are ignored, so they cannot
            // show the status and progress controls again after onClickBackup has hidden them.
            if (m_fAborted == true)
                return;

            // Only the four datasource values below are handled; any other object type leaves the
            // display unchanged.
            switch (m_dwObjectType)
            {
                case (uint)datasourceDefines.DATASOURCE_eCONTACTS:
                    // False means the update came from onBackupStatusInt with counts; true means
                    // it came from onBackupObjectStatusInt with an object name.
                    if (!m_fObjectStatus)
                    {
                        m_btwConfig.ODS(false, "Contacts !fObjectStatus");
                        backupContactProgress.Visibility = Visibility.Visible;
                        // With current 3 and total 10, the bar is at 3 of 10 and the status reads
                        // the backing-up text, the kind name, 3, the "of" text and 10.
                        backupContactProgress.Maximum = m_nTotal;
                        backupContactProgress.Minimum = 0;
                        backupContactProgress.Value = m_nCurrent;
                        backupContactStatus.Visibility = Visibility.Visible;
                        backupContactStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupContactStatus.Text += " ";
                        backupContactStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringContacts);
			backupContactStatus.Text += " ";
                        backupContactStatus.Text += m_nCurrent;
                        backupContactStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                        backupContactStatus.Text += m_nTotal;
                        // Completion is detected only by current equalling total. For example, 10
                        // of 10 hides the bar and replaces the text with "10" and the success
                        // text. A total of 0 with current 0 also counts as complete and shows 0
                        // items.
                        if (m_nCurrent == m_nTotal)
                        {
                            // backup completed for this object
                            backupContactProgress.Visibility = Visibility.Collapsed;
                            backupContactStatus.Text = m_nTotal + " " +
                                App.GetString(App.BTWUIExtResourceIDS.stringItemsBackedupSuccessfully);
                        }
                    }
                    else
                    {
                        // Per-object updates show the backing-up text, a hyphen and the object
                        // name, overwriting any count text until the next count update.
                        m_btwConfig.ODS(false, "Contacts fObjectStatus");
                        backupContactStatus.Visibility = Visibility.Visible;
                        backupContactStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupContactStatus.Text += "-";
                        backupContactStatus.Text += m_strObjectName;
                    }
                    break;

                case (uint)datasourceDefines.DATASOURCE_eCALENDAR:
                    if (!m_fObjectStatus)
                    {
                        m_btwConfig.ODS(false, "Calendar !fObjectStatus");
                        backupCalendarProgress.Visibility = Visibility.Visible;
                        backupCalendarProgress.Maximum = m_nTotal;
                        backupCalendarProgress.Minimum = 0;
                        backupCalendarProgress.Value = m_nCurrent;
                        backupCalendarStatus.Visibility = Visibility.Visible;
                        backupCalendarStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupCalendarStatus.Text += " ";
                        backupCalendarStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
			backupCalendarStatus.Text += " ";
                        backupCalendarStatus.Text += m_nCurrent;
                        backupCalendarStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                        backupCalendarStatus.Text += m_nTotal;
                        if (m_nCurrent == m_nTotal)
                        {
                            // backup completed for this object
                            backupCalendarProgress.Visibility = Visibility.Collapsed;
                            backupCalendarStatus.Text = m_nTotal + " " +
                                App.GetString(App.BTWUIExtResourceIDS.stringItemsBackedupSuccessfully);
                        }
                    }
                    else
                    {
                        m_btwConfig.ODS(false, "Calendar fObjectStatus");
                        backupCalendarStatus.Visibility = Visibility.Visible;
                        backupCalendarStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupCalendarStatus.Text += "-";
                        backupCalendarStatus.Text += m_strObjectName;
                    }
                    break;

                case (uint)datasourceDefines.DATASOURCE_eNOTES:
                    if (!m_fObjectStatus)
                    {
                        m_btwConfig.ODS(false, "Notes !fObjectStatus");
                        backupNotesProgress.Visibility = Visibility.Visible;
                        backupNotesProgress.Maximum = m_nTotal;
                        backupNotesProgress.Minimum = 0;
                        backupNotesProgress.Value = m_nCurrent;
                        backupNotesStatus.Visibility = Visibility.Visible;
                        backupNotesStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupNotesStatus.Text += " ";
                        backupNotesStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringNotes);
			backupNotesStatus.Text += " ";
                        backupNotesStatus.Text += m_nCurrent;
                        backupNotesStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                        backupNotesStatus.Text += m_nTotal;
                        if (m_nCurrent == m_nTotal)
                        {
                            // backup completed for this object
                            backupNotesProgress.Visibility = Visibility.Collapsed;
                            backupNotesStatus.Text = m_nTotal + " " +
                                App.GetString(App.BTWUIExtResourceIDS.stringItemsBackedupSuccessfully);
                        }
                    }
                    else
                    {
                        m_btwConfig.ODS(false, "Notes fObjectStatus");
                        backupNotesStatus.Visibility = Visibility.Visible;
                        backupNotesStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupNotesStatus.Text += "-";
                        backupNotesStatus.Text += m_strObjectName;
                    }
                    break;

                // Unlike the other kinds, email count updates only move the progress bar. They set
                // no status text and have no completion check, so the bar stays visible until
                // onUIReset or a cancel hides it.
                case (uint)datasourceDefines.DATASOURCE_eMESSAGES:
                    if (!m_fObjectStatus)
                    {
                        m_btwConfig.ODS(false, "email !fObjectStatus");
                        backupEmailProgress.Visibility = Visibility.Visible;
                        backupEmailProgress.Maximum = m_nTotal;
                        backupEmailProgress.Minimum = 0;
                        backupEmailProgress.Value = m_nCurrent;
                    }
                    else
                    {
                        m_btwConfig.ODS(false, "email fObjectStatus");
                        backupEmailStatus.Visibility = Visibility.Visible;
                        backupEmailStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringBackingup);
                        backupEmailStatus.Text += "-";
                        backupEmailStatus.Text += m_strObjectName;
                    }
                    break;
            }
            m_btwConfig.ODS(false, "-backupObjectPicker.onBackupStatus");
        }

        /// <summary>
        /// Called on the backup thread. It stores the counts and marshals the update to the UI
        /// thread with Invoke, because WPF controls can only be touched by their owning thread,
        /// and waits for it so a later callback cannot replace the counts before they are shown.
        /// </summary>
        public void onBackupStatusInt(long bda, uint dwObjectType,
            uint nCurrent, uint nTotal)
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onBackupStatusInt");
            // False routes onBackupStatus into the count branch; the name from any earlier object
            // update stays in m_strObjectName but is not read there.
            m_fObjectStatus = false;
            m_dwObjectType = dwObjectType;
            m_nCurrent = nCurrent;
            m_nTotal = nTotal;
            // Invoke blocks this thread until onBackupStatus has finished on the UI thread.
            btnBackup.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new backupStatusDelegate(onBackupStatus));
            m_btwConfig.ODS(false, "-backupObjectPicker.onBackupStatusInt");
        }
        /// <summary>
        /// Same pattern as onBackupStatusInt for per-object notices: it stores the type, name and
        /// action, sets the flag so onBackupStatus takes the name branch, and blocks in Invoke
        /// until the UI thread has shown the update.
        /// </summary>
        public void onBackupObjectStatusInt(long bda, uint dwObjectType,
            uint nAction, string strObjectName)
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onBackupObjectStatusInt");
            m_fObjectStatus = true;
            m_dwObjectType = dwObjectType;
            m_strObjectName = strObjectName;
            m_nAction = nAction;
            btnBackup.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new backupStatusDelegate(onBackupStatus));
            m_btwConfig.ODS(false, "-backupObjectPicker.onBackupObjectStatusInt");
        }
        /// <summary>
        /// Runs on the UI thread once BackupDevice has returned, queued by backupThread. It is the
        /// only place m_fBackupRunning is cleared, which is what lets onClickBackup accept a new
        /// start after a cancel.
        /// </summary>
        public void onUIReset()
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onUIReset");

            // Set Back the Cursor of Operation Button to Arrow root
            btnBackup.Cursor = Cursors.Arrow;
            m_fBackupRunning = false;

            // Remove All the Progress Bar
            backupCalendarProgress.Visibility = Visibility.Hidden;
            backupCalendarStatus.Visibility = Visibility.Hidden;
            backupContactProgress.Visibility = Visibility.Hidden;
            backupContactStatus.Visibility = Visibility.Hidden;
            backupEmailProgress.Visibility = Visibility.Hidden;
            backupEmailStatus.Visibility = Visibility.Hidden;
            backupNotesProgress.Visibility = Visibility.Hidden;
            backupNotesStatus.Visibility = Visibility.Hidden;
            // Cursor turned to wait in Initializations. Restore back to Arrow
            this.Cursor = Cursors.Arrow;

            // After a cancel no message is shown, because onClickBackup has already restored the
            // label and hidden the controls. On success the window closes. On failure the start
            // label is restored, so the next click begins a new backup instead of aborting.
            if (m_fAborted != true)
            {
                if (m_ret == BTW_CONFIG_RETCODE.BTW_CONFIG_RETCODE_SUCCESS)
                {
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringGeneralMessageCaption),
                        App.GetString(App.BTWUIExtResourceIDS.stringBackupSuccessful), MessageBoxButton.OK);
                    this.Close();
                }
                else
                {
                    App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringGeneralMessageCaption),
                        App.GetString(App.BTWUIExtResourceIDS.stringBackupFailed), MessageBoxButton.OK);
                    txtbtnBackup.Text = App.GetString(App.BTWUIExtResourceIDS.stringStartBackup);
                }
            }
            m_btwConfig.ODS(false, "-backupObjectPicker.onUIReset");
        }
        /// <summary>
        /// Body of the worker thread. Passing this as userData is what lets the static callbacks
        /// find the window again; BackupDevice does not return until the backup finishes, fails or
        /// is aborted.
        /// </summary>
        public void backupThread()
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.backupThread");
            object userData = this;
            m_ret = m_btwConfig.BackupDevice(
                new _BackupStatus(OnBackupStatus),
                new _BackupObjectStatus(onBackupObjectStatus),
                ref userData, m_fNotes, m_fContact, m_fEmail, m_fCalendar);
            // BeginInvoke only queues onUIReset and returns, so this thread ends at once; m_ret is
            // assigned before the queueing, so onUIReset reads the final result.
            btnBackup.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new backupStatusDelegate(onUIReset));
            m_btwConfig.ODS(false, "-backupObjectPicker.backupThread");
        }
        #endregion backup thread handlers
        #region backup events handler
        /// <summary>
        /// Static entry points handed to BackupDevice; each casts userData back to the window that
        /// passed itself in backupThread and forwards the arguments, so any other userData type
        /// would throw InvalidCastException here.
        /// </summary>
        public static void OnBackupStatus(long bda, uint dwObjectType,
            uint nCurrent, uint nTotal, object userData)
        {
            backupObjectPicker backObj = (backupObjectPicker)userData;
            backObj.onBackupStatusInt(bda, dwObjectType,
                nCurrent, nTotal);
        }
        public static void onBackupObjectStatus(long bda, uint dwObjectType,
            uint nAction, string strObjectName, object userData)
        {
            backupObjectPicker backObj = (backupObjectPicker)userData;
            backObj.onBackupObjectStatusInt(bda, dwObjectType,
                nAction, strObjectName);
        }
        #endregion backup events handler
        #region UI Event Handlers

        /// <summary>
        /// The button toggles on its label: if the label is anything other than the cancel text, a
        /// backup starts, once a cancelled one has returned; otherwise the running backup is
        /// aborted. Every label change must therefore use these same resource strings.
        /// </summary>
        public void onClickBackup(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onClickBackup");
            // A cancelled backup that has not returned yet blocks a new start.
            if (m_fBackupRunning && m_fAborted)
                return;
            // if text is "Start Backup"
            if ((txtbtnBackup.Text).CompareTo(App.GetString(
                App.BTWUIExtResourceIDS.stringCancelBackup)) != 0)
            {
                // Clear the Aborted flag
                m_fAborted = false;

                // Clear the selections of any earlier run
                m_fNotes = false;
                m_fContact = false;
                m_fEmail = false;
                m_fCalendar = false;

                // Change the Backup button cursor to Wait
                this.Cursor = Cursors.Wait;

                // The flags are set from the checkboxes below before the thread is created, so the
                // thread reads a finished selection.
                System.Threading.Thread thread;
                // Each checked kind is marked for backup and its status line shows the starting
                // text until the first callback for that kind replaces it.
                if (chkNotes.IsChecked == true)
                {
                    m_fNotes = true;
                    backupNotesStatus.Visibility = Visibility.Visible;
                    backupNotesStatus.Text = App.GetString(
                        App.BTWUIExtResourceIDS.stringStartingBackup);
                }
                if (chkContact.IsChecked == true)
                {
                    m_fContact = true;
                    backupContactStatus.Visibility = Visibility.Visible;
                    backupContactStatus.Text = App.GetString(
                        App.BTWUIExtResourceIDS.stringStartingBackup);
                }
                if (chkEmail.IsChecked == true)
                {
                    m_fEmail = true;
                    backupEmailStatus.Visibility = Visibility.Visible;
                    backupEmailStatus.Text = App.GetString(
                        App.BTWUIExtResourceIDS.stringStartingBackup);
                }
                if (chkCalendar.IsChecked == true)
                {
                    m_fCalendar = true;
                    backupCalendarStatus.Visibility = Visibility.Visible;
                    backupCalendarStatus.Text = App.GetString(
                        App.BTWUIExtResourceIDS.stringStartingBackup);
                }
                // The label switches to the cancel text before the thread starts, so the next
                // click takes the abort branch.
                txtbtnBackup.Text = App.GetString(
                    App.BTWUIExtResourceIDS.stringCancelBackup);
                thread = new System.Threading.Thread(backupThread);
                // Apartment state has to be set before Start; the thread runs as a single-threaded
                // apartment.
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                // Set before Start, so onUIReset, which only runs after the thread has finished
                // BackupDevice, always finds it set and clears it last.
                m_fBackupRunning = true;
                thread.Start();

            }
            else
            {
                // Set the Backup Aborted flag
                m_fAborted = true;

                // Requests the abort from the UI thread; the worker keeps running until
                // BackupDevice returns. Until then m_fBackupRunning and m_fAborted are both true,
                // so the guard at the top of this method ignores clicks.
                m_btwConfig.AbortBackupDevice();

                // The label and display are restored immediately rather than waiting for
                // onUIReset, which skips its own messages because m_fAborted is set.
                txtbtnBackup.Text = App.GetString(
                    App.BTWUIExtResourceIDS.stringStartBackup);

                // Remove All the Progress Bar
                backupCalendarProgress.Visibility = Visibility.Hidden;
                backupCalendarStatus.Visibility = Visibility.Hidden;
                backupContactProgress.Visibility = Visibility.Hidden;
                backupContactStatus.Visibility = Visibility.Hidden;
                backupEmailProgress.Visibility = Visibility.Hidden;
                backupEmailStatus.Visibility = Visibility.Hidden;
                backupNotesProgress.Visibility = Visibility.Hidden;
                backupNotesStatus.Visibility = Visibility.Hidden;

                // Cursor turned to wait in Initializations. Restore back to Arrow
                this.Cursor = Cursors.Arrow;
            }

            m_btwConfig.ODS(false, "-backupObjectPicker.onClickBackup");
        }
        #endregion UI Event Handlers 

        /// <summary>
        /// Clears any selection as soon as it is made, so list rows never stay highlighted. Setting
        /// -1 raises this handler once more, and that second call finds nothing selected and
        /// changes nothing.
        /// </summary>
        public void onSelectionChanged(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+backupObjectPicker.onSelectionChanged");

            //to disable the listitems highlights
            objectTypes.SelectedIndex = -1;

            m_btwConfig.ODS(false, "-backupObjectPicker.onSelectionChanged");

        }

    }//End of class backupObjectPicker
}//End of namespace BTWUIExt
