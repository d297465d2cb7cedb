/*
 * Runs a dialog that lets the user choose which data kinds (contacts, calendar, email, notes) to
 * synchronize with a remote device. It starts or cancels the sync through the BTWConfig object and
 * shows progress for each kind. The constructor builds row icons from bitmaps extracted out of
 * system executables, loads the stored accept settings into the checkboxes and adapts the window
 * icon and caption to the device type. Starting a sync saves the checkbox choices, registers four
 * static callbacks with the dialog as user data and calls StartPIMSync. Each callback copies its
 * arguments into instance fields and queues a handler on the button's dispatcher, and that handler
 * reads the fields to update the rows. Completion or abort ends in UIReset, which hides the rows,
 * closes the window after an uncancelled success and writes back the settings captured before the
 * sync.
 */
namespace BTWUIExt
{
   using System;
   using System.IO;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;
   using System.Windows.Media;
   using System.Windows.Media.Imaging;
   using System.Windows.Threading;
   using wbtapiM;

   public partial class syncSessionConfig : Window
   {
      /// <summary>
      /// Result codes compared against m_lError in onSyncSyncCallbackDelegate. Zero means success
      /// there, and it also makes UIReset close the dialog.
      /// </summary>
      private const int BTW_ERROR_SUCCESS = 0;
      /// <summary>
      /// For this code onSyncSyncCallbackDelegate shows no message at all, but it still calls
      /// UIReset.
      /// </summary>
      private const int BTW_ERROR_REQUEST_USER_ABORTED = unchecked((int)0x81000173);
      /// <summary>
      /// Each of these codes gets its own message in the switch of onSyncSyncCallbackDelegate. Any
      /// other nonzero code falls to the default branch, which appends the code in hexadecimal.
      /// </summary>
      private const int BTW_ERROR_AUTHORIZATION_FAILED = unchecked((int)0x810000F1);
      private const int BTW_ERROR_NO_BLUETOOTH_RADIO_PRESENT = unchecked((int)0x81000169);
      private const int BTW_ERROR_CONNECTION_DROPPED = unchecked((int)0x8100016A);
      private const int BTW_ERROR_CONNECTION_RESPONSE_TIMEOUT = unchecked((int)0x81000171);

      /// <summary>
      /// Resource ID passed to GetStringFromBtrez to get the text shown when the no-radio code
      /// arrives.
      /// </summary>
      private const uint BTW_SYNC_NO_BTH_RADIO_FMT = 11025;

      /// <summary>
      /// Values of lDataType in the progress and object callbacks. onSyncStatus switches on them to
      /// pick the row to update, and any other value updates nothing.
      /// </summary>
      private const int BTW_PIMSYNC_DATA_TYPE_CONTACT = 0;
      private const int BTW_PIMSYNC_DATA_TYPE_APPOINTMENT = 1;
      private const int BTW_PIMSYNC_DATA_TYPE_NOTE = 2;
      private const int BTW_PIMSYNC_DATA_TYPE_EMAIL = 3;

      /// <summary>
      /// Value stored for a data kind whose checkbox is checked; an unchecked box is stored as 0.
      /// saveNewSettings and saveOldSettings build these values from the checkboxes and compare
      /// them with the stored ones.
      /// </summary>
      private const uint PIMSYNC_SETTING_ENABLED = 2;

      /// <summary>
      /// btwConfig must be ready for ReadPIMSyncSettings and GetDeviceType here. The dialog keeps
      /// it for every later call, including starting and aborting the sync.
      /// </summary>
      public syncSessionConfig(BTWConfig btwConfig)
      {
         InitializeComponent();
         m_btwConfig = btwConfig;
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.syncSessionConfig");

         wbtOSUtils btwOSUtils = new wbtOSUtils();

         // The program files folder locates the executables whose icons fill the four rows, and
         // windir locates mblctr.exe for the sync image.
         string strPathProgramFiles = Environment.GetEnvironmentVariable("programfiles");
         string strPathWindir = Environment.GetEnvironmentVariable("windir");

         // start with contacts
         string strPortableCompPath = strPathProgramFiles + "\\Windows Mail\\wab.exe";
         // Extracted bitmaps are written into a Resources folder beside this assembly's file,
         // whose folder comes from the executing assembly's Location.
         string strDLLFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
         string strIconPath = Path.GetDirectoryName(strDLLFile);
         strIconPath += "\\Resources\\contacts.bmp";
         // Writes the chosen icon of the executable as a bitmap file at strIconPath, which the
         // pack URI below reads back.
         btwOSUtils.ExtractIconToBitmap(1, strPortableCompPath, strIconPath);

         // Create source
         BitmapImage uriLogo = new BitmapImage();
         uriLogo.BeginInit();
         // A siteoforigin pack URI resolves against the application's site of origin, so the
         // bitmap is read from Resources/contacts.bmp under that folder.
         uriLogo.UriSource = new Uri("pack://siteoforigin:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute);
         uriLogo.EndInit();
         imageContact.Source = uriLogo;

         // calendar
         strPortableCompPath = strPathProgramFiles;
         strPortableCompPath += "\\Windows Calendar\\wincal.exe";

         strIconPath = Path.GetDirectoryName(strDLLFile);
         strIconPath += "\\Resources\\calendar.bmp";

         // The calendar and notes rows both take icons from wincal.exe and differ only in the
         // first argument: 100 here and 117 for notes.
         btwOSUtils.ExtractIconToBitmap(100, strPortableCompPath, strIconPath);

         // Create source
         uriLogo = new BitmapImage();
         uriLogo.BeginInit();
         uriLogo.UriSource = new Uri("pack://siteoforigin:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute);
         uriLogo.EndInit();
         imageCalendar.Source = uriLogo;

         // email 
         strPortableCompPath = strPathProgramFiles;
         strPortableCompPath += "\\Windows Mail\\winmail.exe";

         strIconPath = Path.GetDirectoryName(strDLLFile);
         strIconPath += "\\Resources\\email.bmp";

         btwOSUtils.ExtractIconToBitmap(2, strPortableCompPath, strIconPath);

         // Create source
         uriLogo = new BitmapImage();
         uriLogo.BeginInit();
         uriLogo.UriSource = new Uri("pack://siteoforigin:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute);
         uriLogo.EndInit();
         imageEmail.Source = uriLogo;

         // notes
         strPortableCompPath = strPathProgramFiles;
         // The notes row reuses the calendar executable's path.
         strPortableCompPath += "\\Windows Calendar\\wincal.exe";

         strIconPath = Path.GetDirectoryName(strDLLFile);
         strIconPath += "\\Resources\\notes.bmp";

         btwOSUtils.ExtractIconToBitmap(117, strPortableCompPath, strIconPath);

         // Create source
         uriLogo = new BitmapImage();
         uriLogo.BeginInit();
         uriLogo.UriSource = new Uri("pack://siteoforigin:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute);
         uriLogo.EndInit();
         imageNotes.Source = uriLogo;

         // The sync image is built only when mblctr.exe exists under system32; otherwise imageSync
         // is collapsed.
         string SyncImagePath = strPathWindir;
         SyncImagePath += "\\system32\\mblctr.exe";

         FileInfo fileInfoSync = new FileInfo(SyncImagePath);
         if (fileInfoSync.Exists)
         {
            strIconPath = Path.GetDirectoryName(strDLLFile);
            strIconPath += "\\Resources\\syncplain.bmp";
            // Two icons are extracted into separate files, and only syncplain.bmp is loaded below.
            btwOSUtils.ExtractIconToBitmap(180, SyncImagePath, strIconPath);

            strIconPath = Path.GetDirectoryName(strDLLFile);
            strIconPath += "\\Resources\\synccheck.bmp";
            btwOSUtils.ExtractIconToBitmap(181, SyncImagePath, strIconPath);

            // Load the image.
            uriLogo = new BitmapImage();
            // The plain bitmap is loaded so that its pixels can be copied into a byte array and
            // edited before display.
            uriLogo.BeginInit();
            uriLogo.UriSource = new Uri("pack://siteoforigin:,,,/Resources/syncplain.bmp", UriKind.RelativeOrAbsolute);
            uriLogo.EndInit();

            // Calculate stride of source
            int stride = uriLogo.PixelWidth * uriLogo.Format.BitsPerPixel / 8;

            // Create data array to hold source pixel data
            byte[] data = new byte[uriLogo.PixelHeight * stride];

            // Copy source image pixels to the data array
            uriLogo.CopyPixels(data, stride, 0);

            // Make every pixel with the colour of the first pixel transparent
            for (int y = 4; y < uriLogo.PixelHeight * stride; y += (uriLogo.Format.BitsPerPixel / 8))    // BGRA has 4 channels
            {
               // Note that we are enumerating the Blue channel here! 
               if (data[y] == data[0] && data[y + 1] == data[1] && data[y + 2] == data[2])
                  // Clear the alpha channel
                  data[y + 3] = 0;
            }

            // Copy modified data to a new image object and display result
            BitmapSource modifiedImage = BitmapSource.Create(uriLogo.PixelWidth, uriLogo.PixelHeight, uriLogo.DpiX, uriLogo.DpiY,
                PixelFormats.Bgra32, uriLogo.Palette, data, stride);

            // The displayed image has alpha cleared on every pixel whose B, G and R bytes match
            // those of the first pixel. The scan starts at offset 4, which is the second pixel
            // when each pixel takes 4 bytes, as in Bgra32. Stride is PixelWidth × BitsPerPixel /
            // 8; for example, 32 px at 32 bpp gives 128 bytes per row.
            imageSync.Source = modifiedImage;
         }
         else
         {
            // Collapsed rather than Hidden, so the missing image takes no layout space.
            imageSync.Visibility = System.Windows.Visibility.Collapsed;
         }

         // ReadPIMSyncSettings has to run before the four getters so that they return the stored
         // values. Any nonzero value checks its box.
         m_btwConfig.ReadPIMSyncSettings();
         if (m_btwConfig.GetAcceptBizCards() != 0)
            chkContact.IsChecked = true;
         else
            chkContact.IsChecked = false;
         if (m_btwConfig.GetAcceptCalendarItems() != 0)
            chkCalendar.IsChecked = true;
         else
            chkCalendar.IsChecked = false;
         if (m_btwConfig.GetAcceptEmailMessages() != 0)
            chkEmail.IsChecked = true;
         else
            chkEmail.IsChecked = false;
         if (m_btwConfig.GetAcceptNotes() != 0)
            chkNotes.IsChecked = true;
         else
            chkNotes.IsChecked = false;

         // Runs after the checkboxes are set and changes only the window icon and the caption.
         UICustomizeForDeviceType();

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.syncSessionConfig");
      }

      /// <summary>
      /// Setting SelectedIndex to -1 clears the selection on every change, so the objectTypes list
      /// never keeps a selected item.
      /// </summary>
      public void onSelectionChanged(object sender, RoutedEventArgs e)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSelectionChanged");
         objectTypes.SelectedIndex = -1;
         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSelectionChanged");
      }

      public void onClickCheckbox(object sender, RoutedEventArgs e)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onClickCheckbox");
         // IsChecked is a nullable bool, so "!= true" treats both false and null as unchecked. The
         // Sync button is enabled when at least one of the four boxes is checked.
         if (chkNotes.IsChecked != true &&
              chkContact.IsChecked != true &&
             chkEmail.IsChecked != true &&
              chkCalendar.IsChecked != true)
         {
            btnSync.IsEnabled = false;
         }
         else
         {
            btnSync.IsEnabled = true;
         }
         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onClickCheckbox");
      }

      // Summary:
      //     Callback invoked when the synchronization is aborted. This function
      //     is a static member function and simply calls to its corresponding
      //     member function to deal with the event.
      //
      // Parameters:
      //   bdAddr:
      //     remote device address.
      //
      //   lError:
      //     The error code that caused the abort.
      //
      //   userData:
      //     The dialog instance registered with the callback.
      public static void onSyncAbortCallback(long bdAddr, int lError, object userData)
      {
         // userData is the object passed by reference in onClickSync, so this cast recovers the
         // dialog. Any other object passed there would make the cast throw.
         syncSessionConfig objThis = (syncSessionConfig)userData;
         objThis.onSyncAbortCallbackInt(bdAddr, lError);
      }

      // Summary:
      //     Member function handling the synchronization abort event.
      //
      // Parameters:
      //   bdAddr:
      //     remote device address.
      //
      //   lError:
      //     The error code that caused the abort.
      public void onSyncAbortCallbackInt(long bdAddr, int lError)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncAbortCallbackInt");

         // m_lError is stored before UIReset is queued, because UIReset decides from it whether to
         // close the window. The message box is shown directly inside this callback, before the
         // reset is queued.
         m_lError = lError;

         // Show the message
         App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringSync),
                           App.GetString(App.BTWUIExtResourceIDS.stringSyncFailed) + " " + String.Format("{0:X}", lError),
                           MessageBoxButton.OK);

         // Set the event in the main thread's queue 
         btnSync.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UIDelegate(this.UIReset));

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncAbortCallbackInt");
      }

      // Summary:
      //     Callback invoked when the synchronization completes. This function
      //     is a static member function and simply calls to its corresponding
      //     member function to deal with the event.
      //
      // Parameters:
      //   bda:
      //     remote device address.
      //
      //   lError:
      //     The result code of the synchronization.
      //
      //   userData:
      //     The dialog instance registered with the callback.
      public static void onSyncSyncCallback(long bda, int lError, object userData)
      {
         // Same pattern as onSyncAbortCallback: cast userData back to the dialog and forward the
         // arguments.
         syncSessionConfig objThis = (syncSessionConfig)userData;
         objThis.onSyncSyncCallbackInt(bda, lError);
      }

      // Summary:
      //     Callback function when object status information is available
      //
      // Parameters:
      //   bda:
      //     remote device address.
      //
      //   lDataType:
      //     the kind of data being synchronized.
      //
      //   lAction:
      //     the action performed on the object.
      //
      //   strObjName:
      //     host object name (User dependent).
      //
      //   userData:
      //     The dialog instance registered with the callback.
      public static void onSyncObjectCallback(long bda, int lDataType, int lAction, string strObjName, object userData)
      {
         // Forwards object events to the instance method, recovering the dialog from userData as
         // the other callbacks do.
         syncSessionConfig objThis = (syncSessionConfig)userData;
         objThis.onSyncObjectCallbackInt(bda, lDataType, lAction, strObjName);
      }

      // Summary:
      //     Member function handling the synchronization completion event.
      //
      // Parameters:
      //   bda:
      //     remote device address.
      //
      //   lError:
      //     The result code of the synchronization.
      public void onSyncSyncCallbackInt(long bda, int lError)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncSyncCallbackInt");

         // The completion handler runs later on the button's dispatcher and reads m_lError at that
         // point. The code therefore travels through this field rather than as an argument.
         m_lError = lError;

         // Set the event in the main thread's queue 
         btnSync.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UIDelegate(this.onSyncSyncCallbackDelegate));

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncSyncCallbackInt");
      }

      // Summary:
      //     Callback function when object status information is available
      //
      // Parameters:
      //   bda:
      //     remote device address.
      //
      //   lDataType:
      //     the kind of data being synchronized.
      //
      //   lAction:
      //     the action performed on the object.
      //
      //   strObjName:
      //     host object name (User dependent).
      public void onSyncObjectCallbackInt(long bda, int lDataType, int lAction, string strObjName)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncObjectCallbackInt");

         // onSyncStatus reads these fields when the queued call runs, and m_fsyncMLStatus = true
         // makes it show the object name instead of a count. A later callback that arrives before
         // the queued call runs overwrites them.
         m_dwObjectType = lDataType;
         m_nAction = lAction;
         m_strObjectName = strObjName;
         m_fsyncMLStatus = true;

         btnSync.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UIDelegate(this.onSyncStatus));

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncObjectCallbackInt");
      }

      /// <summary>
      /// Runs on the dispatcher after completion. Unless the user aborted, it may fill the progress
      /// bars and then shows a success or error message. UIReset runs in every case.
      /// </summary>
      private void onSyncSyncCallbackDelegate()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncSyncCallbackDelegate");

         if (m_lError != BTW_ERROR_REQUEST_USER_ABORTED)
         {
            // Applies when the result is success and the last event before completion was a count
            // update (m_fsyncMLStatus false). In that case each checked kind's bar is shown full,
            // at 100 of 100.
            if (m_lError == BTW_ERROR_SUCCESS &&
                     m_fsyncMLStatus == false)
            {
               if (chkNotes.IsChecked == true)
               {
                  syncNotesProgress.Visibility = Visibility.Visible;
                  syncNotesProgress.Maximum = 100;
                  syncNotesProgress.Minimum = 0;
                  syncNotesProgress.Value = 100;

               }
               if (chkContact.IsChecked == true)
               {
                  syncContactProgress.Visibility = Visibility.Visible;
                  syncContactProgress.Maximum = 100;
                  syncContactProgress.Minimum = 0;
                  syncContactProgress.Value = 100;
               }
               if (chkEmail.IsChecked == true)
               {
                  syncEmailProgress.Visibility = Visibility.Visible;
                  syncEmailProgress.Maximum = 100;
                  syncEmailProgress.Minimum = 0;
                  syncEmailProgress.Value = 100;
               }
               if (chkCalendar.IsChecked == true)
               {
                  syncCalendarProgress.Visibility = Visibility.Visible;
                  syncCalendarProgress.Maximum = 100;
                  syncCalendarProgress.Minimum = 0;
                  syncCalendarProgress.Value = 100;
               }
            }

            if (m_lError == BTW_ERROR_SUCCESS)
               // Show the message
               App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringSync),
                              App.GetString(App.BTWUIExtResourceIDS.stringSyncSuccessful),
                              MessageBoxButton.OK);
            else
            {
               String strError = null;
               // Example: an unlisted code such as -1 falls to the default branch and shows the
               // failed text followed by FFFFFFFF.
               switch (m_lError)
               {
                  case BTW_ERROR_AUTHORIZATION_FAILED:
                     {
                        // The localized format string receives the device name as its single
                        // argument.
                        strError = String.Format(App.GetString(App.BTWUIExtResourceIDS.stringSyncAuthFailure), m_btwConfig.getDeviceName());
                     }
                     break;

                  case BTW_ERROR_NO_BLUETOOTH_RADIO_PRESENT:
                     {
                        wbtOSUtils btwOSUtils = new wbtOSUtils();
                        strError = String.Format(btwOSUtils.GetStringFromBtrez(BTW_SYNC_NO_BTH_RADIO_FMT));
                     }
                     break;

                  case BTW_ERROR_CONNECTION_DROPPED:
                     {
                        // Like the authorization case, the dropped-connection text is formatted
                        // with the device name.
                        strError = String.Format(App.GetString(App.BTWUIExtResourceIDS.stringSyncConnectionDropped), m_btwConfig.getDeviceName());
                     }
                     break;

                  case BTW_ERROR_CONNECTION_RESPONSE_TIMEOUT:
                     {
                        strError = App.GetString(App.BTWUIExtResourceIDS.stringSyncTimedout);
                     }
                     break;

                  default:
                     strError = App.GetString(App.BTWUIExtResourceIDS.stringSyncFailed) + " " + String.Format("{0:X}", m_lError);
                     break;
               }
               // Show the message
               App.ShowMessage(this, App.GetString(App.BTWUIExtResourceIDS.stringSync),
                              strError,
                              MessageBoxButton.OK);
            }
         }

         // UIReset also runs after a user abort. Because the cancel click set m_fAborted, it then
         // leaves the window open.
         UIReset();

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncSyncCallbackDelegate");
      }

      // Summary:
      //     Callback invoked to report synchronization progress. This function
      //     is a static member function and simply calls to its corresponding
      //     member function to deal with the event.
      //
      // Parameters:
      //   lDataType:
      //     the kind of data being synchronized.
      //
      //   lCurrent:
      //     the current object index.
      //
      //   lTotal:
      //     the total number of objects.
      //
      public static void onSyncProgressCallback(long bda, int lDataType, int lCurrent, int lTotal, int lError, object userData)
      {
         // Same cast-and-forward pattern as the other static callbacks.
         syncSessionConfig objThis = (syncSessionConfig)userData;
         objThis.onSyncProgressCallbackInt(bda, lDataType, lCurrent, lTotal, lError);
      }

      // Summary:
      //     Member function handling the synchronization progress event.
      //
      // Parameters:
      //   lDataType:
      //     the kind of data being synchronized.
      //
      //   lCurrent:
      //     the current object index.
      //
      //   lTotal:
      //     the total number of objects.
      //
      public void onSyncProgressCallbackInt(long bda, int lDataType, int lCurrent, int lTotal, int lError)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncProgressCallbackInt");

         // A progress event also overwrites m_lError and clears m_fsyncMLStatus, so onSyncStatus
         // shows a count and a bar rather than an object name.
         m_dwObjectType = lDataType;
         m_nCurrent = lCurrent;
         m_nTotal = lTotal;
         m_lError = lError;
         m_fsyncMLStatus = false;

         btnSync.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UIDelegate(this.onSyncStatus));

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncProgressCallbackInt");
      }

      /// <summary>
      /// Updates the row chosen by m_dwObjectType from the fields stored by the latest callback. It
      /// does nothing once the user has cancelled, so calls that were queued before the cancel do
      /// not show the rows again.
      /// </summary>
      private void onSyncStatus()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onSyncStatus " + m_dwObjectType);

         if (m_fAborted)
            return;

         switch (m_dwObjectType)
         {
            case BTW_PIMSYNC_DATA_TYPE_CONTACT:
               {
                  // Count example: current 3 and total 10 give a bar at 3 of 10, with the
                  // synchronizing text, the contacts name, 3, the OF string and 10 joined by
                  // spaces. When current equals total, including 0 of 0, the bar collapses and the
                  // text becomes the total followed by the items-synced string.
                  if (!m_fsyncMLStatus)
                  {
                     syncContactProgress.Visibility = Visibility.Visible;
                     syncContactProgress.Maximum = m_nTotal;
                     syncContactProgress.Minimum = 0;
                     syncContactProgress.Value = m_nCurrent;

                     syncContactStatus.Visibility = Visibility.Visible;
                     syncContactStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncContactStatus.Text += " ";
                     syncContactStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringContacts);
                     syncContactStatus.Text += " ";
                     syncContactStatus.Text += m_nCurrent.ToString();
                     syncContactStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                     syncContactStatus.Text += m_nTotal.ToString();
                     if (m_nCurrent == m_nTotal)
                     {
                        syncContactProgress.Visibility = Visibility.Collapsed;
                        syncContactStatus.Text = m_nTotal.ToString() + " " + App.GetString(App.BTWUIExtResourceIDS.stringItemsSyncedSuccessfully);
                     }
                  }
                  else
                  {
                     // For object events the text is the synchronizing string, a hyphen and the
                     // object name, and the progress bar is left as it was.
                     syncContactStatus.Visibility = Visibility.Visible;
                     syncContactStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncContactStatus.Text += "-";
                     syncContactStatus.Text += m_strObjectName;
                  }
               }
               break;

            case BTW_PIMSYNC_DATA_TYPE_APPOINTMENT:
               {
                  if (!m_fsyncMLStatus)
                  {
                     syncCalendarProgress.Visibility = Visibility.Visible;
                     syncCalendarProgress.Maximum = m_nTotal;
                     syncCalendarProgress.Minimum = 0;
                     syncCalendarProgress.Value = m_nCurrent;

                     syncCalendarStatus.Visibility = Visibility.Visible;
                     syncCalendarStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncCalendarStatus.Text += " ";
                     syncCalendarStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
                     syncCalendarStatus.Text += " ";
                     syncCalendarStatus.Text += m_nCurrent.ToString();
                     syncCalendarStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                     syncCalendarStatus.Text += m_nTotal.ToString();

                     // When the calendar finishes, the notes status text is also preset to the
                     // synchronizing string. Its visibility is not changed here, so it shows only
                     // if the notes row is already visible.
                     if (m_nCurrent == m_nTotal)
                     {
                        syncCalendarProgress.Visibility = Visibility.Collapsed;
                        syncCalendarStatus.Text = m_nTotal.ToString() + " " + App.GetString(App.BTWUIExtResourceIDS.stringItemsSyncedSuccessfully);
                        syncNotesStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     }
                  }
                  else
                  {
                     syncCalendarStatus.Visibility = Visibility.Visible;
                     syncCalendarStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncCalendarStatus.Text += "-";
                     syncCalendarStatus.Text += m_strObjectName;
                  }
               }
               break;

            case BTW_PIMSYNC_DATA_TYPE_NOTE:
               {
                  if (!m_fsyncMLStatus)
                  {
                     syncNotesProgress.Visibility = Visibility.Visible;
                     syncNotesProgress.Maximum = m_nTotal;
                     syncNotesProgress.Minimum = 0;
                     syncNotesProgress.Value = m_nCurrent;

                     syncNotesStatus.Visibility = Visibility.Visible;
                     syncNotesStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncNotesStatus.Text += " ";
                     syncNotesStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringNotes);
                     syncNotesStatus.Text += " ";
                     syncNotesStatus.Text += m_nCurrent.ToString();
                     syncNotesStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                     syncNotesStatus.Text += m_nTotal.ToString();
                     if (m_nCurrent == m_nTotal)
                     {
                        syncNotesProgress.Visibility = Visibility.Collapsed;
                        syncNotesStatus.Text = m_nTotal.ToString() + " " + App.GetString(App.BTWUIExtResourceIDS.stringItemsSyncedSuccessfully);

                        // When notes finish, the email status text is preset the same way, again
                        // without changing its visibility.
                        syncEmailStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);

                     }
                  }
                  else
                  {
                     syncNotesStatus.Visibility = Visibility.Visible;
                     syncNotesStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncNotesStatus.Text += "-";
                     syncNotesStatus.Text += m_strObjectName;
                  }
               }
               break;

            case BTW_PIMSYNC_DATA_TYPE_EMAIL:
               {
                  if (!m_fsyncMLStatus)
                  {
                     syncEmailProgress.Visibility = Visibility.Visible;
                     syncEmailProgress.Maximum = m_nTotal;
                     syncEmailProgress.Minimum = 0;
                     syncEmailProgress.Value = m_nCurrent;

                     syncEmailStatus.Visibility = Visibility.Visible;
                     syncEmailStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncEmailStatus.Text += " ";
                     syncEmailStatus.Text += App.GetString(App.BTWUIExtResourceIDS.stringEmail);
                     syncEmailStatus.Text += " ";
                     syncEmailStatus.Text += m_nCurrent.ToString();
                     syncEmailStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
                     syncEmailStatus.Text += m_nTotal.ToString();
                     if (m_nCurrent == m_nTotal)
                     {
                        syncEmailProgress.Visibility = Visibility.Collapsed;
                        syncEmailStatus.Text = m_nTotal.ToString() + " " + App.GetString(App.BTWUIExtResourceIDS.stringItemsSyncedSuccessfully);
                     }
                  }
                  else
                  {
                     syncEmailStatus.Visibility = Visibility.Visible;
                     syncEmailStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
                     syncEmailStatus.Text += "-";
                     syncEmailStatus.Text += m_strObjectName;
                  }
               }
               break;

            // Any other data type updates nothing.
            default:
               break;
         }

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onSyncStatus ");
      }

      /// <summary>
      /// Returns the rows to their idle state and runs on the dispatcher after completion or abort.
      /// If the sync was not cancelled, success closes the dialog and failure relabels the button
      /// back to Start. saveOldSettings runs afterwards in every case, even after Close.
      /// </summary>
      public void UIReset()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.UIReset");

         syncCalendarProgress.Visibility = Visibility.Hidden;
         syncCalendarStatus.Visibility = Visibility.Hidden;
         syncContactProgress.Visibility = Visibility.Hidden;
         syncContactStatus.Visibility = Visibility.Hidden;
         syncEmailProgress.Visibility = Visibility.Hidden;
         syncEmailStatus.Visibility = Visibility.Hidden;
         syncNotesProgress.Visibility = Visibility.Hidden;
         syncNotesStatus.Visibility = Visibility.Hidden;
         this.Cursor = Cursors.Arrow;

         if (!m_fAborted)
         {
            // m_lError holds whatever the last callback stored, so a final progress event carrying
            // a nonzero code would also keep the window open.
            if (m_lError == BTW_ERROR_SUCCESS)
               Close();
            else
            {
               txtbtnSync.Text = App.GetString(App.BTWUIExtResourceIDS.stringStartSync);

            }
         }

         saveOldSettings();

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.UIReset");
      }

      /// <summary>
      /// Writes back the accept values captured by saveNewSettings, but only when the
      /// checkbox-derived values differ from them. The m_n* values are written, not the checkbox
      /// values, and all four are written together.
      /// </summary>
      public void saveOldSettings()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.saveOldSettings");
         uint cbContact = 0;
         uint cbCalendar = 0;
         uint cbEmail = 0;
         uint cbNotes = 0;

         if (chkCalendar.IsChecked == true)
         {
            cbCalendar = PIMSYNC_SETTING_ENABLED;
         }
         if (chkContact.IsChecked == true)
         {
            cbContact = PIMSYNC_SETTING_ENABLED;
         }

         if (chkEmail.IsChecked == true)
         {
            cbEmail = PIMSYNC_SETTING_ENABLED;
         }

         if (chkNotes.IsChecked == true)
         {
            cbNotes = PIMSYNC_SETTING_ENABLED;
         }

         // Example: captured contact 2 and the others 0, with calendar also checked. Calendar
         // gives 2, which differs from 0, so 2, 0, 0, 0 is written back and WritePIMSyncSettings
         // is called.
         if (cbCalendar != m_nCalendar ||
              cbContact != m_nContact ||
              cbEmail != m_nEmail ||
              cbNotes != m_nNotes)
         {
            m_btwConfig.SetAcceptBizCards(m_nContact);
            m_btwConfig.SetAcceptCalendarItems(m_nCalendar);
            m_btwConfig.SetAcceptEmailMessages(m_nEmail);
            m_btwConfig.SetAcceptNotes(m_nNotes);
            m_btwConfig.WritePIMSyncSettings();
         }
         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.saveOldSettings");
      }

      /// <summary>
      /// Captures the currently stored accept values into m_n*, then stores the checkbox values.
      /// Nothing is written when all four already match; otherwise all four are set and
      /// WritePIMSyncSettings is called.
      /// </summary>
      public void saveNewSettings()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.saveNewSettings");
         uint cbContact = 0;
         uint cbCalendar = 0;
         uint cbEmail = 0;
         uint cbNotes = 0;
  
         // The values are read before the Set calls below, so m_n* keeps the settings from before
         // this sync, ready for saveOldSettings.
         m_nContact = m_btwConfig.GetAcceptBizCards();
         m_nCalendar = m_btwConfig.GetAcceptCalendarItems();
         m_nEmail = m_btwConfig.GetAcceptEmailMessages();
         m_nNotes = m_btwConfig.GetAcceptNotes();

         if (chkCalendar.IsChecked == true)
            cbCalendar = PIMSYNC_SETTING_ENABLED;
         if (chkContact.IsChecked == true)
            cbContact = PIMSYNC_SETTING_ENABLED;
         if (chkEmail.IsChecked == true)
            cbEmail = PIMSYNC_SETTING_ENABLED;
         if (chkNotes.IsChecked == true)
            cbNotes = PIMSYNC_SETTING_ENABLED;

         // A stored value other than 0 or 2, such as 1, never equals a checkbox-derived value, so
         // it always forces a write.
         if (cbCalendar != m_nCalendar ||
              cbContact != m_nContact ||
              cbEmail != m_nEmail ||
              cbNotes != m_nNotes)
         {
            m_btwConfig.SetAcceptBizCards(cbContact);
            m_btwConfig.SetAcceptCalendarItems(cbCalendar);
            m_btwConfig.SetAcceptEmailMessages(cbEmail);
            m_btwConfig.SetAcceptNotes(cbNotes);
            m_btwConfig.WritePIMSyncSettings();
         }

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.saveNewSettings");
      }

      /// <summary>
      /// The button toggles by its label. Any text other than the cancel string starts a sync, and
      /// the cancel string aborts the running one.
      /// </summary>
      public void onClickSync(object sender, RoutedEventArgs e)
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.onClickSync");
         if (txtbtnSync.Text.CompareTo(App.GetString(App.BTWUIExtResourceIDS.stringCancelSync)) != 0)
         {
            m_fAborted = false;
            this.Cursor = Cursors.Wait;
            // The window shows the wait cursor, but the Sync button keeps the arrow while it acts
            // as the cancel button.
            btnSync.Cursor = Cursors.Arrow;
            // The settings are saved before StartPIMSync so that the sync uses the checked kinds.
            // This also captures the previous values for saveOldSettings.
            saveNewSettings();
            txtbtnSync.Text = App.GetString(App.BTWUIExtResourceIDS.stringCancelSync);

            // The dialog is boxed once and passed by reference as userData for all four
            // registrations, and each static callback casts it back.
            Object objThis = this;
            m_btwConfig.SetOnSyncAbortCallback(onSyncAbortCallback, ref objThis);
            m_btwConfig.SetOnSyncProgressCallback(onSyncProgressCallback, ref objThis);
            m_btwConfig.SetOnSyncSynchronizeCallback(onSyncSyncCallback, ref objThis);
            m_btwConfig.SetOnSyncObjectCallback(onSyncObjectCallback, ref objThis);
            m_btwConfig.StartPIMSync();
         }
         else
         {
            // m_fAborted is set before AbortPIMSync so that onSyncStatus ignores updates already
            // queued and UIReset keeps the dialog open.
            m_fAborted = true;
            m_btwConfig.AbortPIMSync();

            txtbtnSync.Text = App.GetString(App.BTWUIExtResourceIDS.stringStartSync);

            syncCalendarProgress.Visibility = Visibility.Hidden;
            syncCalendarStatus.Visibility = Visibility.Hidden;
            syncContactProgress.Visibility = Visibility.Hidden;
            syncContactStatus.Visibility = Visibility.Hidden;
            syncEmailProgress.Visibility = Visibility.Hidden;
            syncEmailStatus.Visibility = Visibility.Hidden;
            syncNotesProgress.Visibility = Visibility.Hidden;
            syncNotesStatus.Visibility = Visibility.Hidden;
            this.Cursor = Cursors.Arrow;
         }

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.onClickSync");
      }

      // Summary:
      //     Adjust the UI to fit the device type, especially for Desktop.
      private void UICustomizeForDeviceType()
      {
         m_btwConfig.ODS(bDebugger: false, "+syncSessionConfig.UICustomizeForDeviceType");

         // Phone sets only the icon, while PDA and computer set both the icon and the caption. For
         // any other type IconUri stays null and the window icon is left unchanged.
         Uri IconUri = null;
         BTW_DEVICE_TYPE btwDevType = m_btwConfig.GetDeviceType();
         switch (btwDevType)
         {
            case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
               IconUri = new Uri("pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
               break;
            case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA:
               IconUri = new Uri("pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);
               this.txtSyncCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDASyncObjectPickerCaption);
               break;
            case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER:
               this.txtSyncCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerSyncObjectPickerCaption);
               IconUri = new Uri("pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
               break;
         }

         if (IconUri != null)
            Icon = System.Windows.Media.Imaging.BitmapFrame.Create(IconUri);

         m_btwConfig.ODS(bDebugger: false, "-syncSessionConfig.UICustomizeForDeviceType");
      }
      /// <summary>
      /// Accept values captured by saveNewSettings before a sync; they stay zero until it first
      /// runs.
      /// </summary>
      private uint m_nNotes;
      private uint m_nContact;
      private uint m_nEmail;
      private uint m_nCalendar;

      /// <summary>
      /// Parameterless delegate used to queue instance methods on the dispatcher with BeginInvoke.
      /// </summary>
      private delegate void UIDelegate();

      /// <summary>
      /// Set by the cancel click and cleared at each start. onSyncStatus and UIReset read it.
      /// </summary>
      bool m_fAborted;
      /// <summary>
      /// Last result code stored by the abort, completion or progress callback; zero means success.
      /// </summary>
      public int m_lError;
      /// <summary>
      /// Data kind from the latest progress or object callback; it selects the row in onSyncStatus.
      /// </summary>
      private int m_dwObjectType;
      /// <summary>
      /// Current index and total from the latest progress event, used as the bar's value and
      /// maximum.
      /// </summary>
      private int m_nCurrent;
      private int m_nTotal;
      private string m_strObjectName;
      private int m_nAction;
      /// <summary>
      /// True after an object event and false after a progress event. It selects the name or count
      /// display in onSyncStatus and gates the full-bar step on completion.
      /// </summary>
      private bool m_fsyncMLStatus;

      /// <summary>
      /// Supplies settings, device information and sync control. It is set once in the constructor.
      /// </summary>
      private wbtapiM.BTWConfig m_btwConfig;
   }
}
