/*
 * Shows and edits which local PIM store and folder receive each of four incoming item types from a
 * device: business cards, calendar items, email messages and notes. The constructor loads saved
 * settings through the wbtapiM.BTWConfig object it is given and fills four check boxes and four
 * combo boxes from that object's parallel per-type lists. It then writes icons taken from Windows
 * program files out as bitmaps and sets the window icon by device type. Each combo index is used
 * directly as an index into that type's lists of store names, IDs, folders, folder paths and
 * folder-selection flags, so those lists must stay aligned. Check box and selection handlers
 * change the config in memory and enable Apply, while Apply and the folder-change links call
 * WritePIMSyncSettings to commit, and UISetPIMFolderSelection redraws the folder rows after each
 * change.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace BTWUIExt
{
    /// <summary>
    /// Interaction logic for syncSettingsDlg.xaml
    /// </summary>
    public partial class syncSettingsDlg : Window
    {
        /// <summary>
        /// Stays false until UISetPIMSyncConfig has filled the combo boxes and chosen their
        /// selections. The selection-changed handlers ignore events raised while it is false, so
        /// the SelectedIndex assignments made during loading neither call the Set...Pim methods nor
        /// redraw the folder rows on half-built state.
        /// </summary>
        private bool m_fPIMConfigLoaded;
        /// <summary>
        /// Config object passed to the constructor. It holds the per-type store lists that every
        /// handler reads and writes, and its ODS method is given the entry and exit trace lines
        /// that each method writes.
        /// </summary>
        private wbtapiM.BTWConfig  m_btwConfig = null;

        /// <summary>
        /// Order matters here: InitializeComponent must create the named XAML controls before any
        /// settings are copied into them, and m_btwConfig must be assigned before any method that
        /// logs or reads through it.
        /// </summary>
        public syncSettingsDlg( wbtapiM.BTWConfig oConfig )
        {
            InitializeComponent();

            m_btwConfig = oConfig;
            // Each method brackets its work with a "+" trace on entry and a "-" trace on exit,
            // passing false as the first ODS argument; the error paths in the folder handlers pass
            // true instead.
            m_btwConfig.ODS(false, "+syncSettingsDlg.syncSettingsDlg");

            // Loads the saved settings into the controls and sets m_fPIMConfigLoaded at its end,
            // before the device-type icon is chosen.
            UISetPIMSyncConfig();
            UICustomizeForDeviceType();
            // Helper from the wbtapiM library, used below only to write icons from program files
            // out as bitmap files.
            wbtapiM.wbtOSUtils oHelper = new wbtapiM.wbtOSUtils();

            string wszWinDir;
            string wszProgFilesDir;

            // If a variable is not set, GetEnvironmentVariable returns null and string
            // concatenation treats it as empty, so the program paths below would then start with a
            // backslash.
            wszProgFilesDir = System.Environment.GetEnvironmentVariable("programfiles");
            wszWinDir = System.Environment.GetEnvironmentVariable("windir");

            string wszWabFile = wszProgFilesDir + @"\Windows Mail\wab.exe";
            string wszWinCalFile = wszProgFilesDir + @"\Windows Calendar\wincal.exe";
            string wszWinMailFile = wszProgFilesDir + @"\Windows Mail\winmail.exe";
            // The bitmaps go into a Resources folder beside this assembly's file, which is found
            // through the assembly's Location rather than the current directory.
            string wszUIExtPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string wszOutputDir = System.IO.Path.GetDirectoryName(wszUIExtPath);
            //
            // Extract icons directly from the various core windows apps out there.
            //
            oHelper.ExtractIconToBitmap(1, wszWabFile, wszOutputDir + @"\Resources\contacts.bmp");

            // Each image is first written to disk and then read back as a BitmapImage. UriSource
            // has to be set between BeginInit and EndInit for the image to load from it, and the
            // siteoforigin pack URI resolves Resources/... relative to the application's site of
            // origin.
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri(@"pack://siteoforigin:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageContact.Source = bi;

            // Same write-then-load pattern as above, taking the calendar image from wincal.exe.
            oHelper.ExtractIconToBitmap(100, wszWinCalFile, wszOutputDir + @"\Resources\calendar.bmp");

            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri(@"pack://siteoforigin:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageCalendar.Source = bi;

            oHelper.ExtractIconToBitmap(2, wszWinMailFile, wszOutputDir + @"\Resources\email.bmp");

            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri(@"pack://siteoforigin:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageEmail.Source = bi;


            // The notes image also comes from wincal.exe, with a different first argument than the
            // one used for the calendar image.
            oHelper.ExtractIconToBitmap(117, wszWinCalFile, wszOutputDir + @"\Resources\notes.bmp");

            bi = new BitmapImage();
            bi.BeginInit();
            bi.UriSource = new Uri(@"pack://siteoforigin:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute);
            bi.EndInit();
            imageNotes.Source = bi;

            m_btwConfig.ODS(false, "-syncSettingsDlg.syncSettingsDlg");

        }

        /// <summary>
        /// Closes the window without writing anything. Any Set...Pim calls already made by the
        /// selection handlers remain on the config object that was passed to the constructor.
        /// </summary>
        public void onCancel( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onCancel");

            this.Close();

            m_btwConfig.ODS(false, "-syncSettingsDlg.onCancel");

        }
        // called when check is toggled
        public void onClickchkAcceptBizCards(object sender, RoutedEventArgs e)
        {
            // Toggling a check box only redraws the folder rows and enables Apply. The accept
            // value itself is written from the check box state in onClickApply, and the three
            // handlers below work the same way for their own item types.
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptBizCards");
            UISetPIMFolderSelection();
            btnApplySyncSettings.IsEnabled = true;
            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptBizCards");

        }

        public void onClickchkAcceptCalendarItems( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptCalendarItems");
            UISetPIMFolderSelection();
            btnApplySyncSettings.IsEnabled = true;
            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptCalendarItems");
        }

        public void onClickchkAcceptEmailMessages( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptEmailMessages");
            UISetPIMFolderSelection();
            btnApplySyncSettings.IsEnabled = true;
            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptEmailMessages");
        }

        public void onClickchkAcceptNotes(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptNotes");
            UISetPIMFolderSelection();
            btnApplySyncSettings.IsEnabled = true;
            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptNotes");
        }

        /// <summary>
        /// Maps the combo index to the matching entry of m_PhoneStorePIMIDs and stores it in memory
        /// as the business card PIM. For example, picking the second store (index 1) stores
        /// m_PhoneStorePIMIDs[1].
        /// </summary>
        public void onSelChangedBizCards(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedBizCards");
            // Skips the selection changes that fire while UISetPIMSyncConfig sets each combo's
            // SelectedIndex.
            if (m_fPIMConfigLoaded == true)
            {
                int dwIndex = comboBizCards.SelectedIndex;
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_PhoneStorePIMIDs[dwIndex];
                // This changes the config only in memory; nothing reaches storage until
                // onClickApply or a folder-change handler calls WritePIMSyncSettings.
                m_btwConfig.SetBizCardPim(dwStoreObjectEntryID);
                // adjust the folder selection of this PIM
                UISetPIMFolderSelection();
                btnApplySyncSettings.IsEnabled = true;
            }

            m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedBizCards");
        }

        /// <summary>
        /// Same as onSelChangedBizCards, but using the calendar store ID list and SetCalendarPim.
        /// </summary>
        public void onSelChangedCalendarItems(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedCalendarItems");
            if (m_fPIMConfigLoaded == true)
            {
                int dwIndex = comboCalendarItems.SelectedIndex;
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[dwIndex];
                m_btwConfig.SetCalendarPim(dwStoreObjectEntryID);
                // adjust the folder selection of this PIM
                UISetPIMFolderSelection();
                btnApplySyncSettings.IsEnabled = true;
            }
            m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedCalendarItems");
        }


        /// <summary>
        /// Same as onSelChangedBizCards, but using the message store ID list and
        /// SetEmailMessagesPim.
        /// </summary>
        public void onSelChangedEmailMessages(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedEmailMessages");
            if (m_fPIMConfigLoaded == true)
            {
                int dwIndex = comboEmailMessages.SelectedIndex;
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_MessageStorePIMIDs[dwIndex];
                m_btwConfig.SetEmailMessagesPim(dwStoreObjectEntryID);
                // adjust the folder selection of this PIM
                UISetPIMFolderSelection();
                btnApplySyncSettings.IsEnabled = true;
            }
            m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedEmailMessages");
        }

        /// <summary>
        /// Same as onSelChangedBizCards, but using the notes store ID list and SetNotesPim.
        /// </summary>
        public void onSelChangedNotes(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedNotes");
            if (m_fPIMConfigLoaded == true)
            {
                int dwIndex = comboNotes.SelectedIndex;
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_NotesStorePIMIDs[dwIndex];
                m_btwConfig.SetNotesPim(dwStoreObjectEntryID);
                // adjust the folder selection of this PIM
                UISetPIMFolderSelection();
                btnApplySyncSettings.IsEnabled = true;
            }
            m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedNotes");
        }
        /// <summary>
        /// Opens the folder picker for the business card store selected in the combo, passing in
        /// the folder name saved at that index. The links built in UISetPIMFolderSelection call
        /// this handler when clicked.
        /// </summary>
        public void onClickChangeContactFolder( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeContactFolder");
            // While business cards are unchecked, a click does nothing beyond the trace lines.
            if (chkAcceptBizCards.IsChecked == true)
            {
                try
                {
                    // get the contact folder of the currently selected
                    // PIM in the biz cards comboBox
                    String wszFolderName = m_btwConfig.m_PhoneStoreFolders[comboBizCards.SelectedIndex] as String;
                    // Owner is set before ShowDialog so the picker is tied to this window, and
                    // ShowDialog blocks until the picker closes.
                    syncWindow syncUI = new syncWindow((folderType) folderType.olContact, wszFolderName);
                    syncUI.Owner = this;
                    syncUI.ShowDialog();
                    // Only a picker that was not cancelled changes anything. Its _selectedFolder
                    // goes into the folder list that the folder row displays, and
                    // _selectedFolderPath goes into the path list at the same index. Both are
                    // written straight to storage, so this change does not wait for Apply.
                    if (syncUI._cancelled == false)
                    {
                        // update the stored name struct
                        m_btwConfig.m_PhoneStoreFolders[comboBizCards.SelectedIndex] = syncUI._selectedFolder;
                        m_btwConfig.m_PhoneStoreFolderPaths[comboBizCards.SelectedIndex] = syncUI._selectedFolderPath;
                        // commit back selection to storage
                        m_btwConfig.WritePIMSyncSettings();
                        // now update UI bits
                        UISetPIMFolderSelection();
                    }
                }
                catch (Exception f)
                {
                    // Any exception from the list lookup, the picker or the write is logged with
                    // true as the first ODS argument and then swallowed, so the dialog stays open.
                    m_btwConfig.ODS(true, "Error getting folder list." + f.ToString());
                }

            }

            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeContactFolder");
        }

        /// <summary>
        /// Same flow as onClickChangeContactFolder, gated on chkAcceptCalendarItems and using the
        /// calendar folder and path lists at the calendar combo's index.
        /// </summary>
        public void onClickChangeCalendarFolder(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeCalendarFolder");
            if (chkAcceptCalendarItems.IsChecked == true)
            {
                try
                {
                    // get the calendar folder of the currently selected
                    // PIM in the calendar comboBox

                    String wszFolderName = m_btwConfig.m_CalendarStoreFolders[comboCalendarItems.SelectedIndex] as String;

                    syncWindow syncUI = new syncWindow((folderType)folderType.olCalendar, wszFolderName );

                    syncUI.Owner = this;

                    syncUI.ShowDialog();

                    if (syncUI._cancelled == false)
                    {
                        // update the stored name struct
                        m_btwConfig.m_CalendarStoreFolders[comboCalendarItems.SelectedIndex] = syncUI._selectedFolder;
                        m_btwConfig.m_CalendarStoreFolderPaths[comboCalendarItems.SelectedIndex] = syncUI._selectedFolderPath;

                        // commit back selection to storage
                        m_btwConfig.WritePIMSyncSettings();

                        // now update UI bits
                        UISetPIMFolderSelection();
                    }
                }
                catch (Exception f)
                {
                    m_btwConfig.ODS(true, "Error getting folder list." + f.ToString());
                }

            }

            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeCalendarFolder");
        }

        /// <summary>
        /// Same flow as onClickChangeContactFolder, gated on chkAcceptEmailMessages and using the
        /// message folder and path lists at the email combo's index.
        /// </summary>
        public void onClickChangeEmailFolder(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeEmailFolder");
            if (chkAcceptEmailMessages.IsChecked == true)
            {
                try
                {
                    // get the message folder of the currently selected
                    // PIM in the email comboBox

                    String wszFolderName = m_btwConfig.m_MessageStoreFolders[comboEmailMessages.SelectedIndex] as String;

                    syncWindow syncUI = new syncWindow((folderType)folderType.olNote, wszFolderName );
                    syncUI.Owner = this;
                    syncUI.ShowDialog();

                    if (syncUI._cancelled == false)
                    {
                        // update the stored name struct
                        m_btwConfig.m_MessageStoreFolders[comboEmailMessages.SelectedIndex] = syncUI._selectedFolder;
                        m_btwConfig.m_MessageStoreFolderPaths[comboEmailMessages.SelectedIndex] = syncUI._selectedFolderPath;
 
                        // commit back selection to storage
                        m_btwConfig.WritePIMSyncSettings();

                        // now update UI bits
                        UISetPIMFolderSelection();
                    }
                }
                catch (Exception f)
                {
                    m_btwConfig.ODS(true, "Error getting folder list." + f.ToString());
                }

            }

            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeEmailFolder");

        }

        /// <summary>
        /// Same flow as onClickChangeContactFolder, gated on chkAcceptNotes and using the notes
        /// folder and path lists at the notes combo's index.
        /// </summary>
        public void onClickChangeNotesFolder( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeNotesFolder");
            if (chkAcceptNotes.IsChecked == true)
            {
                try
                {
                    // get the notes folder of the currently selected
                    // PIM in the notes comboBox
                    String wszFolderName =  m_btwConfig.m_NotesStoreFolders[comboNotes.SelectedIndex] as String ;
                    syncWindow syncUI = new syncWindow( (folderType) folderType.olStickyNote, wszFolderName );
                    syncUI.Owner = this;
                    syncUI.ShowDialog();
                    if (syncUI._cancelled == false)
                    {
                        // update the stored name struct
                        m_btwConfig.m_NotesStoreFolders[comboNotes.SelectedIndex] = syncUI._selectedFolder;
                        m_btwConfig.m_NotesStoreFolderPaths[comboNotes.SelectedIndex] = syncUI._selectedFolderPath;

                        // commit back selection to storage
                        m_btwConfig.WritePIMSyncSettings();

                        // now update UI bits
                        UISetPIMFolderSelection();
                    }
                }
                catch (Exception f)
                {
                    m_btwConfig.ODS(true, "Error getting folder list." + f.ToString());
                }

            }

            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeNotesFolder");
        }

        /// <summary>
        /// SetHyperLinkText attaches this handler to every folder link it creates, so each link is
        /// underlined while the pointer is over it. A sender that is not a Hyperlink is left
        /// untouched.
        /// </summary>
        public void onMouseEnter(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseEnter");

            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                link.TextDecorations = TextDecorations.Underline;
            }
            m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseEnter");
        }

        public void onMouseLeave( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseLeave");
            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                // Clearing the decorations removes the underline that onMouseEnter added.
                link.TextDecorations = null;
            }
            m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseLeave");
        }

        /// <summary>
        /// Copies the state of all four check boxes and the current combo selections into the
        /// config, then commits everything with a single WritePIMSyncSettings call.
        /// </summary>
        public void onClickApply( object sender, RoutedEventArgs e )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.onClickApply");


            // count the checked items
            int dwDefaults = 0;
            if (chkAcceptBizCards.IsChecked == true)
            {
                dwDefaults++;
                // The PIM ID is read again from the combo at apply time, so the stored PIM matches
                // the combo even for the selection made during loading, when the selection handler
                // skipped its work.
                m_btwConfig.SetAcceptBizCards( (UInt32) SYNC_VALUE.BIZCARDS );
                // The checkbox can only be checked when its store list has entries, because
                // loading unchecks and disables it otherwise. So SelectedIndex is set to a valid
                // entry here.
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_PhoneStorePIMIDs[comboBizCards.SelectedIndex];
                m_btwConfig.SetBizCardPim( dwStoreObjectEntryID );
            }
            else
            {
                // For an unchecked type, only the accept value changes to NONE; the stored PIM ID
                // keeps its previous value. The other three types follow the same pattern.
                m_btwConfig.SetAcceptBizCards( (UInt32) SYNC_VALUE.NONE );
            }

            if (chkAcceptCalendarItems.IsChecked == true)
            {
                dwDefaults++;
                m_btwConfig.SetAcceptCalendarItems((UInt32)SYNC_VALUE.BIZCARDS);
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[comboCalendarItems.SelectedIndex];
                m_btwConfig.SetCalendarPim(dwStoreObjectEntryID);
            }
            else
            {
                m_btwConfig.SetAcceptCalendarItems( (UInt32) SYNC_VALUE.NONE);
            }

            if (chkAcceptEmailMessages.IsChecked == true)
            {
                dwDefaults++;
                m_btwConfig.SetAcceptEmailMessages((UInt32)SYNC_VALUE.BIZCARDS);
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_MessageStorePIMIDs[comboEmailMessages.SelectedIndex];
                m_btwConfig.SetEmailMessagesPim(dwStoreObjectEntryID);
            }
            else
            {
                m_btwConfig.SetAcceptEmailMessages( (UInt32) SYNC_VALUE.NONE);
            }

          if (chkAcceptNotes.IsChecked == true)
            {
                dwDefaults++;
                m_btwConfig.SetAcceptNotes((UInt32)SYNC_VALUE.BIZCARDS);
                UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_NotesStorePIMIDs[comboNotes.SelectedIndex];
                m_btwConfig.SetNotesPim(dwStoreObjectEntryID);
            }
            else
            {
                m_btwConfig.SetAcceptNotes((UInt32)SYNC_VALUE.NONE);
            }

            // commit back to storage
            m_btwConfig.WritePIMSyncSettings();

            // Apply stays disabled until a check box or selection handler changes something again.
            btnApplySyncSettings.IsEnabled = false;
            m_btwConfig.ODS(false, "-syncSettingsDlg.onClickApply");
        }

        // used to load the UI dialog with the existing settings
        private void UISetPIMSyncConfig()
        {
            // Builds the dialog state from the saved settings. Each check box is checked when its
            // accept value is not SYNC_VALUE.NONE. Any type whose store list is empty is then
            // forced unchecked and disabled, overriding the saved value.
            m_btwConfig.ODS(false, "+syncSettingsDlg.UISetPIMSyncConfig");
            // read it to see what the existing settings are !
            int dwDefaultCount = 0;
            // Reads the stored settings into the config before the Get... calls below query it.
            m_btwConfig.ReadPIMSyncSettings();

            if (m_btwConfig.GetAcceptBizCards() != (UInt32)SYNC_VALUE.NONE)
            {
                chkAcceptBizCards.IsChecked = true;
                dwDefaultCount++;
            }
            else
            {
                chkAcceptBizCards.IsChecked = false;
            }

            if (m_btwConfig.GetAcceptCalendarItems() != (UInt32)SYNC_VALUE.NONE)
            {
                chkAcceptCalendarItems.IsChecked = true;
                dwDefaultCount++;
            }
            else
            {
                chkAcceptCalendarItems.IsChecked = false;
            }

            if (m_btwConfig.GetAcceptEmailMessages() != (UInt32)SYNC_VALUE.NONE)
            {
                chkAcceptEmailMessages.IsChecked = true;
                dwDefaultCount++;
            }
            else
            {
                chkAcceptEmailMessages.IsChecked = false;
            }

            if (m_btwConfig.GetAcceptNotes() != (UInt32)SYNC_VALUE.NONE)
            {
                chkAcceptNotes.IsChecked = true;
                dwDefaultCount++;
            }
            else
            {
                chkAcceptNotes.IsChecked = false;
            }

            // populate the contacts combo box
            int selIndex = 0;

            // With no business card stores, the check box is disabled and unchecked and the combo
            // stays empty. SelectedIndex therefore remains -1, and UISetPIMFolderSelection
            // collapses the folder row.
            if (m_btwConfig.m_PhoneStorePIMs.Count == 0)
            {
                chkAcceptBizCards.IsEnabled = false;
                chkAcceptBizCards.IsChecked = false;
            }
            else
            {
                // Items are added in list order, which keeps each combo index equal to the index
                // into m_PhoneStorePIMIDs and the folder lists. The selection is the entry whose
                // ID equals the saved PIM. With no match it stays 0 (the first store), and with
                // duplicate IDs the last match wins. For example, IDs {7, 12, 9} with a saved PIM
                // of 9 give index 2.
                for (int i = 0; i < m_btwConfig.m_PhoneStorePIMs.Count; i++)
                {
                    ComboBoxItem comboItem = new ComboBoxItem();
                    comboItem.Content = m_btwConfig.m_PhoneStorePIMs[i];
                    comboBizCards.Items.Add(comboItem);

                    UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_PhoneStorePIMIDs[i];
                    if (dwStoreObjectEntryID == m_btwConfig.GetBizCardPim())
                        selIndex = i;
                }

                // select the right one
                comboBizCards.SelectedIndex = selIndex;
            }

            // calendar items
            selIndex = 0;

            // The calendar, email and notes combos are filled by the same rules, each from its own
            // store name and ID lists and compared with its own saved PIM.
            if (m_btwConfig.m_CalendarStorePIMs.Count == 0)
            {
                chkAcceptCalendarItems.IsEnabled = false;
                chkAcceptCalendarItems.IsChecked = false;
            }
            else
            {
                for (int i = 0; i < m_btwConfig.m_CalendarStorePIMs.Count; i++)
                {
                    ComboBoxItem comboItem = new ComboBoxItem();
                    comboItem.Content = m_btwConfig.m_CalendarStorePIMs[i];
                    comboCalendarItems.Items.Add(comboItem);

                    UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[i];
                    if (dwStoreObjectEntryID == m_btwConfig.GetCalendarPim())
                        selIndex = i;
                }
                // select the right one
                comboCalendarItems.SelectedIndex = selIndex;
            }


            // email messages
            selIndex = 0;

            if (m_btwConfig.m_MessageStorePIMs.Count == 0)
            {
                chkAcceptEmailMessages.IsEnabled = false;
                chkAcceptEmailMessages.IsChecked = false;
            }
            else
            {
                for (int i = 0; i < m_btwConfig.m_MessageStorePIMs.Count; i++)
                {
                    ComboBoxItem comboItem = new ComboBoxItem();
                    comboItem.Content = m_btwConfig.m_MessageStorePIMs[i];
                    comboEmailMessages.Items.Add(comboItem);

                    UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_MessageStorePIMIDs[i];
                    if (dwStoreObjectEntryID == m_btwConfig.GetEmailMessagesPim())
                        selIndex = i;
                }
                // select the right one
                comboEmailMessages.SelectedIndex = selIndex;
            }


            // notes
            selIndex = 0;

            if (m_btwConfig.m_NotesStorePIMs.Count == 0)
            {
                chkAcceptNotes.IsEnabled = false;
                chkAcceptNotes.IsChecked = false;
            }
            else
            {
                for (int i = 0; i < m_btwConfig.m_NotesStorePIMs.Count; i++)
                {
                    ComboBoxItem comboItem = new ComboBoxItem();
                    comboItem.Content = m_btwConfig.m_NotesStorePIMs[ i ];
                    comboNotes.Items.Add( comboItem );

                    UInt32 dwStoreObjectEntryID = (UInt32)m_btwConfig.m_NotesStorePIMIDs[ i ];
                    if (dwStoreObjectEntryID == m_btwConfig.GetNotesPim())
                        selIndex = i;
                }
                // select the right one
                comboNotes.SelectedIndex = selIndex;
            }
            // now finish updating UI bits
            UISetPIMFolderSelection();

            // can't apply until you've made a change
            btnApplySyncSettings.IsEnabled = false;

            // Set last, after the selections and folder rows are in place, so that from now on the
            // selection handlers act only on changes made by the user.
            m_fPIMConfigLoaded = true;
            m_btwConfig.ODS(false, "-syncSettingsDlg.UISetPIMSyncConfig");

        }

        /// <summary>
        /// Replaces the TextBlock's content with sText and wraps all of it in a new Hyperlink that
        /// has the given brush and the hover handlers. Setting Text discards the previous inlines,
        /// so an earlier link and its Click handler go with them and each call leaves one link in
        /// the block. The caller attaches Click to the link that is returned.
        /// </summary>
        private Hyperlink SetHyperLinkText( TextBlock t, string sText, Brush b )
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.SetHyperLinkText");
            t.Text = sText;
            // The Hyperlink constructor that takes two TextPointers moves the text between them
            // into the new link.
            Hyperlink hl = new Hyperlink(t.ContentStart, t.ContentEnd);
            hl.MouseEnter += (onMouseEnter);
            hl.MouseLeave += (onMouseLeave);
            
            hl.Foreground = b;

            m_btwConfig.ODS(false, "-syncSettingsDlg.SetHyperLinkText");
            return hl;
        }

        /// <summary>
        /// Redraws the four folder rows from the current combo selections and check boxes. Each
        /// type takes the same steps. If a store is selected and allows folder choice, it shows a
        /// link labelled with the stored folder name, or with the default text and a no-folder
        /// caption when that name is empty. If the store does not allow folder choice, the captions
        /// collapse and the folder text is cleared. An empty combo collapses the row in any case.
        /// Finally, the combo is enabled only while its check box is checked.
        /// </summary>
        private void UISetPIMFolderSelection()
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.UISetPIMFolderSelection");
            // SelectedIndex is -1 here only for an empty combo, because loading selects an entry
            // whenever the list has one.
            if (comboBizCards.SelectedIndex != -1)
            {
                // set folder selection info
                bool fFolderSelectionAllowed = (bool)m_btwConfig.m_PhoneFolderSelectionAllowed[ comboBizCards.SelectedIndex ];
                // The allowed flag is read at the combo's index, so a folder link is offered only
                // for stores whose flag is true.
                if (fFolderSelectionAllowed == true)
                {
                    txtsyncFolderContactsCaption.Visibility = Visibility.Visible;
                    txtsyncFolderContacts.Visibility = System.Windows.Visibility.Visible;
                    // The name shown comes from the folder list, not the path list, at the combo's
                    // index.
                    String wszPath = m_btwConfig.m_PhoneStoreFolders[ comboBizCards.SelectedIndex ] as String;
                    // An empty stored name shows the default text as the link, together with the
                    // no-folder caption, and that link still opens the picker.
                    if (wszPath.Length == 0)
                    {
                        txtsyncFolderContactsCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringNoContactsFolderSelected);
                        txtsyncFolderContactsCaptionExt.Visibility = Visibility.Visible;
                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var br = new System.Windows.Media.SolidColorBrush(folderColor);
                        // A new brush is built for each link, and the click handler is attached to
                        // the returned Hyperlink, not to the TextBlock.
                        Hyperlink hl = SetHyperLinkText(txtsyncFolderContacts, App.GetString(App.BTWUIExtResourceIDS.stringDefault), br);
                         hl.Click += (onClickChangeContactFolder);
                        txtsyncFolderContactsCaption.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        txtsyncFolderContactsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringFollowing);
                        txtsyncFolderContactsCaption.Visibility = Visibility.Hidden;
                        txtsyncFolderContacts.Text = wszPath;
                        txtsyncFolderContactsCaptionExt.Visibility = Visibility.Visible;
                        txtsyncFolderContactsCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringFolderSelected);

                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderContacts, wszPath, folderBrush);
                        hl.Click += (onClickChangeContactFolder);
                          
                    }

                }
                else
                {
                    // Folder choice is not allowed for this store: the captions collapse, the
                    // folder text is cleared, and the caption is given the cannot-select string.
                    txtsyncFolderContactsCaption.Visibility = Visibility.Collapsed;
                    txtsyncFolderContacts.Visibility = System.Windows.Visibility.Collapsed;
                    txtsyncFolderContactsCaptionExt.Visibility = Visibility.Collapsed;
                    txtsyncFolderContacts.Text = "";
                    txtsyncFolderContactsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
                }
            }

            // test PIM selection availalabe status
            if (comboBizCards.Items.Count == 0)
            {
                // This runs after the selection block, so an empty store list always ends with the
                // row collapsed, whatever the branches above did.
                txtsyncFolderContactsCaption.Visibility = Visibility.Collapsed;
                txtsyncFolderContacts.Visibility = System.Windows.Visibility.Collapsed;
                txtsyncFolderContactsCaptionExt.Visibility = Visibility.Collapsed;
                txtsyncFolderContacts.Text = "";
                txtsyncFolderContactsCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
            }

            // the combo box is only enabled when the item type is checked
            if ((bool)chkAcceptBizCards.IsChecked)
                comboBizCards.IsEnabled = true;
            else
                comboBizCards.IsEnabled = false;

            // handle Calendar Items
            if (comboCalendarItems.SelectedIndex != -1)
            {
                // set folder selection info
                bool fFolderSelectionAllowed = (bool)m_btwConfig.m_CalendarFolderSelectionAllowed[ comboCalendarItems.SelectedIndex ];
                // Calendar row, following the same rules as the business card row, using the
                // calendar lists and linking to onClickChangeCalendarFolder.
                if (fFolderSelectionAllowed == true)
                {
                    txtsyncFolderCalendarCaption.Visibility = Visibility.Visible;
                    txtsyncFolderCalendar.Visibility = System.Windows.Visibility.Visible;
                    String wszPath = m_btwConfig.m_CalendarStoreFolders[ comboCalendarItems.SelectedIndex ] as String;
                    if (wszPath.Length == 0)
                    {
                        txtsyncFolderCalendarCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringNoCalendarFolderSelected);
                        txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Visible;
                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderCalendar, App.GetString(App.BTWUIExtResourceIDS.stringDefault), folderBrush );
                        hl.Click += (onClickChangeCalendarFolder);
                        txtsyncFolderCalendarCaption.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        txtsyncFolderCalendarCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringFollowing);
                        txtsyncFolderCalendarCaption.Visibility = Visibility.Hidden;
                        txtsyncFolderCalendar.Text = wszPath;
                        txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Visible;
                        txtsyncFolderCalendarCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringFolderSelected);
                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderCalendar, wszPath, folderBrush );
                        hl.Click += (onClickChangeCalendarFolder);
                    }

                }
                else
                {
                    txtsyncFolderCalendarCaption.Visibility = Visibility.Collapsed;
                    txtsyncFolderCalendar.Visibility = System.Windows.Visibility.Collapsed;
                    txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Collapsed;
                    txtsyncFolderCalendar.Text = "";
                    txtsyncFolderCalendarCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
                }

            }

            // test PIM selection availalabe status
            if (comboCalendarItems.Items.Count == 0)
            {
                txtsyncFolderCalendarCaption.Visibility = Visibility.Collapsed;
                txtsyncFolderCalendar.Visibility = System.Windows.Visibility.Collapsed;
                txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Collapsed;
                txtsyncFolderCalendar.Text = "";
                txtsyncFolderCalendarCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
            }

            // The calendar combo follows its check box, as the business card combo does.
            if ((bool)chkAcceptCalendarItems.IsChecked)
                comboCalendarItems.IsEnabled = true;
            else
                comboCalendarItems.IsEnabled = false;

            // handle Email Items
            if (comboEmailMessages.SelectedIndex != -1)
            {
                // set folder selection info
                bool fFolderSelectionAllowed = (bool)m_btwConfig.m_MessageFolderSelectionAllowed[ comboEmailMessages.SelectedIndex ];
                // Email row, following the same pattern, using the message lists and linking to
                // onClickChangeEmailFolder.
                if (fFolderSelectionAllowed == true)
                {
                    txtsyncFolderEmailCaption.Visibility = Visibility.Visible;
                    txtsyncFolderEmail.Visibility = System.Windows.Visibility.Visible;
                    String wszPath = m_btwConfig.m_MessageStoreFolders[ comboEmailMessages.SelectedIndex ] as String;
                    if (wszPath.Length == 0)
                    {
                        txtsyncFolderEmailCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringNoEmailFolderSelected);
                        txtsyncFolderEmailCaptionExt.Visibility = Visibility.Visible;

                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderEmail, App.GetString(App.BTWUIExtResourceIDS.stringDefault), folderBrush );
                        hl.Click += (onClickChangeEmailFolder);
                        txtsyncFolderEmailCaption.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        txtsyncFolderEmailCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringFollowing);
                        txtsyncFolderEmailCaption.Visibility = Visibility.Hidden;
                        txtsyncFolderEmail.Text = wszPath;
                        txtsyncFolderEmailCaptionExt.Visibility = Visibility.Visible;
                        txtsyncFolderEmailCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringFolderSelected);

                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderEmail, wszPath, folderBrush);
                        hl.Click += (onClickChangeEmailFolder);
                    }

                }
                else
                {
                    txtsyncFolderEmailCaption.Visibility = Visibility.Collapsed;
                    txtsyncFolderEmail.Visibility = System.Windows.Visibility.Visible;
                    txtsyncFolderEmailCaptionExt.Visibility = Visibility.Collapsed;
                    txtsyncFolderEmail.Text = "";
                    txtsyncFolderEmailCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
                }

            }

            // test PIM selection availalabe status
            if (comboEmailMessages.Items.Count == 0)
            {
                txtsyncFolderEmailCaption.Visibility = Visibility.Collapsed;
                txtsyncFolderEmail.Visibility = System.Windows.Visibility.Collapsed;
                txtsyncFolderEmailCaptionExt.Visibility = Visibility.Collapsed;
                txtsyncFolderEmail.Text = "";
                txtsyncFolderEmailCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
            }


            if ((bool)chkAcceptEmailMessages.IsChecked)
                comboEmailMessages.IsEnabled = true;
            else
                comboEmailMessages.IsEnabled = false;


            // handle Notes Items
            if (comboNotes.SelectedIndex != -1)
            {
                // set folder selection info
                bool fFolderSelectionAllowed = (bool)m_btwConfig.m_NotesFolderSelectionAllowed[ comboNotes.SelectedIndex ];
                // Notes row, following the same pattern, using the notes lists and linking to
                // onClickChangeNotesFolder.
                if (fFolderSelectionAllowed == true)
                {
                    txtsyncFolderNotesCaption.Visibility = Visibility.Visible;
                    txtsyncFolderNotes.Visibility = System.Windows.Visibility.Visible;
                    String wszPath = m_btwConfig.m_NotesStoreFolders[ comboNotes.SelectedIndex ] as String;
                    if (wszPath.Length == 0)
                    {
                        txtsyncFolderNotesCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringNoNotesFolderSelected);
                        txtsyncFolderNotesCaptionExt.Visibility = Visibility.Visible;

                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);

                        Hyperlink hl = SetHyperLinkText(txtsyncFolderNotes, App.GetString(App.BTWUIExtResourceIDS.stringDefault), folderBrush);
                        hl.Click += (onClickChangeNotesFolder);
                        txtsyncFolderNotesCaption.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        txtsyncFolderNotesCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringFollowing);
                        txtsyncFolderNotesCaption.Visibility = Visibility.Hidden;
                        txtsyncFolderNotes.Text = wszPath;
                        txtsyncFolderNotesCaptionExt.Visibility = Visibility.Visible;
                        txtsyncFolderNotesCaptionExt.Text = App.GetString(App.BTWUIExtResourceIDS.stringFolderSelected);
                        Color folderColor = System.Windows.Media.Color.FromRgb(0x47, 0x75, 0x97);
                        var folderBrush = new System.Windows.Media.SolidColorBrush(folderColor);
                        Hyperlink hl = SetHyperLinkText(txtsyncFolderNotes, wszPath, folderBrush);
                        hl.Click += (onClickChangeNotesFolder);
                     }

                }
                else
                {
                    txtsyncFolderNotesCaption.Visibility = Visibility.Collapsed;
                    txtsyncFolderNotes.Visibility = System.Windows.Visibility.Collapsed;
                    txtsyncFolderNotesCaptionExt.Visibility = Visibility.Collapsed;
                    txtsyncFolderNotes.Text = "";
                    txtsyncFolderNotesCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
                }

            }

            // test PIM selection availalabe status
            if (comboNotes.Items.Count == 0)
            {
                txtsyncFolderNotesCaption.Visibility = Visibility.Collapsed;
                txtsyncFolderNotes.Visibility = System.Windows.Visibility.Collapsed;
                txtsyncFolderNotesCaptionExt.Visibility = Visibility.Collapsed;
                txtsyncFolderNotes.Text = "";
                txtsyncFolderNotesCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringCannotSelectFolder);
            }
 

            // The notes combo follows its check box, which completes the redraw for all four
            // types.
            if ((bool)chkAcceptNotes.IsChecked)
                comboNotes.IsEnabled = true;
            else
                comboNotes.IsEnabled = false;

            m_btwConfig.ODS(false, "-syncSettingsDlg.UISetPIMFolderSelection");
        }

        /// <summary>
        /// Sets the window icon from a bitmap chosen by device type. A type that matches no case
        /// leaves uriImageSource null, and the window keeps the icon it already has.
        /// </summary>
        private void UICustomizeForDeviceType()
        {
            m_btwConfig.ODS(false, "+syncSettingsDlg.UICustomizeForDeviceType");

            Uri uriImageSource = null;
            // The device type is read through the static App.m_btwConfig, not through the
            // m_btwConfig passed to the constructor.
            wbtapiM.BTW_DEVICE_TYPE dwDeviceType = App.m_btwConfig.GetDeviceType();
            switch (dwDeviceType)
            {
                case wbtapiM.BTW_DEVICE_TYPE.CellPhone:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }

                case wbtapiM.BTW_DEVICE_TYPE.PDA:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }
                case wbtapiM.BTW_DEVICE_TYPE.PC:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }
                case wbtapiM.BTW_DEVICE_TYPE.HANDSFREE:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/modem_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }
                case wbtapiM.BTW_DEVICE_TYPE.UNKNOWN:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/unknown_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }
                case wbtapiM.BTW_DEVICE_TYPE.UNIVERSAL:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/universal_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }

                case wbtapiM.BTW_DEVICE_TYPE.STEREO:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }

                case wbtapiM.BTW_DEVICE_TYPE.HEADSET:
                    {
                        uriImageSource = new Uri(@"pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
                        break;
                    }
            }

            // The icon is assigned only when one of the cases above set a URI.
            if (uriImageSource != null)
                Icon = BitmapFrame.Create(uriImageSource);

            m_btwConfig.ODS(false, "-syncSettingsDlg.UICustomizeForDeviceType");
        }
    }
}
