/*
 * Lets the user browse backups of a device's contacts and calendar entries, pick single items and
 * restore them to the device through BTWConfig. The constructor shares one BTWConfig with the list
 * types and with the window, makes sure the backup folder exists, extracts icons, sets up the
 * details pane and adapts the captions to the device type. Tree selection events fill the details
 * pane: a backup entry shows links to its contents, and a contacts or calendar node loads its
 * items for selection. OnRestoreSelected opens a progress dialog on its own STA thread, then
 * restores each checked item on a short-lived worker thread. The window and the dialog share the
 * restoreProgressBlock for counts, the cancel flag and a link to each other. Search fills the
 * search node, and the clear button resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using wbtapiM;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Reflection;

namespace BTWUIExt
{
    /// <summary>
    /// Interaction logic for pimObjectPicker.xaml
    /// </summary>
    public partial class pimObjectPicker : Window
    {
        /// <summary>
        /// Written by restoreWorkerThread and read by OnRestoreSelected only after Join returns, so
        /// each restore's result is seen once the worker has finished.
        /// </summary>
        bool m_OperationFailed = false;
        /// <summary>
        /// Shared with the list types in the constructor and used for tracing, paths, device data
        /// and the restore itself.
        /// </summary>
        private BTWConfig m_btwConfig = null;
        /// <summary>
        /// Progress state shared with the status dialog: total and current counts, object type,
        /// cancel flag, and a two-way link set up in restoreStatusThread.
        /// </summary>
        private restoreProgressBlock m_rp = new restoreProgressBlock();
        /// <summary>
        /// Input for restoreWorkerThread, which takes no arguments; it is set just before each
        /// worker thread starts.
        /// </summary>
        private string m_strRestoreFile = "";
        
        /// <summary>
        /// The constructor needs a non-null btwConfig, because it is used at once for tracing and
        /// for the backup/restore path.
        /// </summary>
        public pimObjectPicker(BTWConfig btwConfig)
        {
           m_btwConfig = btwConfig;
           // Every ODS trace in this class is passed false and the method name, with "+" on entry
           // and "-" on exit, so paired lines bracket each call in the trace.
           m_btwConfig.ODS(false,"+pimObjectPicker.pimObjectPicker");
           
           // Set Shared Configuration
           backupList.m_btwConfig = btwConfig;
           // These assign members of the backupList, calendarList, contactList and searchList
           // types themselves, before InitializeComponent builds the window from markup.
           calendarList.m_btwConfig = btwConfig;
           contactList.m_btwConfig = btwConfig;
           searchList.m_btwConfig = btwConfig;
           
           // Creates the backup/restore folder if it is missing, so later listing and deleting in
           // it have a directory to work with.
           DirectoryInfo info = new DirectoryInfo(m_btwConfig.getBackupRestorePath());
           
           if (!info.Exists)
           {
               info.Create();
           }
           
            // Named elements from the markup are only usable after this call, so all control setup
            // below must come after it.
            InitializeComponent();
            
            // Misc initialization
            GetPIMImages();
            // The search icon is written to a Resources folder beside the executing assembly and
            // read back below through a site-of-origin pack URI, which resolves against the
            // application's origin directory.
            string myPath = Assembly.GetExecutingAssembly().Location;
            string strSaveCalPath = System.IO.Path.GetDirectoryName(myPath);

            // Builds the shell32.dll path from the windir environment variable rather than a fixed
            // drive.
            string strSystemRoot = System.Environment.GetEnvironmentVariable("windir");
            string strSearchIconLib = strSystemRoot + "\\system32\\shell32.dll";
            
            wbtOSUtils osUtils = new wbtOSUtils();
            // Extracts the icon at index 16774 of shell32.dll into search.bmp, overwriting what
            // ExtractIconToBitmap writes there on every window open.
            osUtils.ExtractIconToBitmap(16774, strSearchIconLib, strSaveCalPath + "\\Resources\\search.bmp");

            string strBitmapResPath = null;

            BitmapImage searchImage = new BitmapImage();
            
            // BitmapImage.UriSource must be in a BeginInit/EndInit block.
            
            searchImage.BeginInit();
            // The siteoforigin authority points to files next to the application, not resources
            // compiled into it, which is why the bitmap must exist on disk.
            strBitmapResPath = "pack://siteoforigin:,,,/Resources/search.bmp";
            searchImage.UriSource = new Uri(strBitmapResPath, UriKind.RelativeOrAbsolute);
            searchImage.EndInit();

            // The image is shown in imageSearch only after EndInit has finished configuring it.
            imageSearch.Source = searchImage;
            
            // Details view initialization
            Color color = Color.FromRgb(198, 231, 239); 
        
            // define gradient brush
            LinearGradientBrush gradientBrushBackground = new LinearGradientBrush(color, Colors.White, 0.0);
            // An angle of 0.0 gives a horizontal gradient, light blue at the left edge fading to
            // white at the right.
            detailsTreeViewItem.Background = gradientBrushBackground;
            // The details views and the two link items stay hidden until a tree selection adds and
            // shows the one that fits.
            detailsTreeViewItem.Visibility = Visibility.Hidden;
            detailsTreeViewCalendarItem.Visibility = Visibility.Hidden;
            detailTreeViewContactsDummyItem.Visibility = Visibility.Hidden;
            detailTreeViewCalendarDummyItem.Visibility = Visibility.Hidden;
            // Delete, restore and the select-all links start disabled, because no backup or item
            // is selected yet; selection handlers turn them on.
            btnDeleteBackup.IsEnabled = false;
            btnRestoreSelected.IsEnabled = false;
            txtSelectAll.IsEnabled = false;
            txtDeselectAll.IsEnabled = false;
            
            // Set the Backup Tree to Default expanded and focused
            backupListItem.IsExpanded = true;
            // Expanding the backup, search and details nodes means their children show without a
            // click.
            searchListItem.IsExpanded = true;
            detailsTreeViewItem.IsExpanded = true;
            detailsTreeViewCalendarItem.IsExpanded = true;
            
            // Intialize search clear
            btnClearSearch.IsEnabled = false;
            
            // Customize the UI
            UICustomizeForDeviceType();
            // Runs after UICustomizeForDeviceType, so the device name is appended to whichever
            // caption that method set, e.g. a PDA caption becomes "<PDA caption> (<device name>)".
            txtCaption.Text += " (" + m_btwConfig.getDeviceName() + ")";
            
           m_btwConfig.ODS(false,"-pimObjectPicker.pimObjectPicker");
        }
        /// <summary>
        /// Writes contacts, calendar, email and notes icons, taken from executables under the
        /// Program Files folder, into the same Resources folder as the search icon. Each call reads
        /// the icon at the given index and saves it under a .jpg name.
        /// </summary>
        private void GetPIMImages()
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.GetPIMImages");
            wbtOSUtils osUtils = new wbtOSUtils();

            string programFilesDir = System.Environment.GetEnvironmentVariable("programfiles");
            string strSystemRoot = System.Environment.GetEnvironmentVariable("windir");
			
			// Extract the icons from the applications
            string strContactsLib = programFilesDir + "\\Windows Mail\\wab.exe";
            string myPath = Assembly.GetExecutingAssembly().Location;
            string strSaveCalPath = System.IO.Path.GetDirectoryName(myPath);
            osUtils.ExtractIconToBitmap(1, strContactsLib, strSaveCalPath + "\\Resources\\contacts.jpg");

            string strCalIconLib = programFilesDir + "\\Windows Calendar\\wincal.exe";
            osUtils.ExtractIconToBitmap(100, strCalIconLib, strSaveCalPath + "\\Resources\\calendar.jpg");

            string strMailIconLib = programFilesDir + "\\Windows Mail\\winmail.exe";
            osUtils.ExtractIconToBitmap(2, strMailIconLib, strSaveCalPath + "\\Resources\\email.jpg");

            // The notes icon comes from the same wincal.exe as the calendar icon, but at a
            // different index.
            string strNoteIconLib = programFilesDir + "\\Windows Calendar\\wincal.exe";
            osUtils.ExtractIconToBitmap(117, strNoteIconLib, strSaveCalPath + "\\Resources\\notes.jpg");

            m_btwConfig.ODS(false,"-pimObjectPicker.GetPIMImages");
        }
        
        /// <summary>
        /// Enables the restore button as soon as any calendar item is checked and returns early; if
        /// none is checked the loop ends and the button is disabled.
        /// </summary>
        public void onChkRestoreCalItem(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onChkRestoreCalItem");
            foreach (calendarDetail calDetail in detailsTreeViewCalendarItem.Items)
            {
                if (calDetail.isSelectedForRestore)
                {
                    btnRestoreSelected.IsEnabled = true;
                    return;
                }
            }

            btnRestoreSelected.IsEnabled = false;
            m_btwConfig.ODS(false,"-pimObjectPicker.onChkRestoreCalItem");
        }
        
        /// <summary>
        /// Together with onMouseLeave, gives hyperlinks a hover underline; the sender must be a
        /// Hyperlink, or the cast yields null.
        /// </summary>
        public void onMouseEnter(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onMouseEnter");
            Hyperlink link = sender as Hyperlink;
            link.TextDecorations = TextDecorations.Underline;
            m_btwConfig.ODS(false,"-pimObjectPicker.onMouseEnter");
        }
        
        public void onMouseLeave(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onMouseLeave");
            Hyperlink link = sender as Hyperlink;
            // Setting null removes the underline set on mouse enter.
            link.TextDecorations = null;
            m_btwConfig.ODS(false,"-pimObjectPicker.onMouseLeave");
        }
        
        /// <summary>
        /// Checks every item of whichever details view is visible and enables restore. The two
        /// views are tested separately, so both are updated if both are visible.
        /// </summary>
        public void onClickSelectAll(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onClickSelectAll");

            if (detailsTreeViewCalendarItem.IsVisible)
            {
                // Works on the ItemsSource collection, so the flags change on the data objects
                // themselves.
                calendarList myCalList = detailsTreeViewCalendarItem.ItemsSource as calendarList;
                
                for (int i=0; i< myCalList.Count; i++)
                {
                   myCalList[i].isSelectedForRestore = true;
                }
                // Refresh redraws the items from the updated flags, so each checkbox matches its
                // item.
                detailsTreeViewCalendarItem.Items.Refresh();
                
                btnRestoreSelected.IsEnabled = true;
            }

            if (detailsTreeViewItem.IsVisible)
            {
                contactList myList = detailsTreeViewItem.ItemsSource as contactList;
                
                for (int i=0; i< myList.Count; i++)
                {
                   myList[i].isSelectedForRestore = true;
                }
                detailsTreeViewItem.Items.Refresh();
                
                btnRestoreSelected.IsEnabled = true;
            }
            
            m_btwConfig.ODS(false,"-pimObjectPicker.onClickSelectAll");
        }
        
         /// <summary>
         /// Mirrors onClickSelectAll, clearing every flag through the Items view and disabling
         /// restore, since no item is left checked.
         /// </summary>
         public void onClickDeSelectAll(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onClickDeSelectAll");
            
            if (detailsTreeViewCalendarItem.IsVisible)
            {
                foreach (calendarDetail calDetail in detailsTreeViewCalendarItem.Items)
                {
                    calDetail.isSelectedForRestore = false;
                }

                detailsTreeViewCalendarItem.Items.Refresh();
                btnRestoreSelected.IsEnabled = false;
            }

            if (detailsTreeViewItem.IsVisible)
            {
                foreach (contactDetail detail in detailsTreeViewItem.Items)
                {
                    detail.isSelectedForRestore = false;
                }

                detailsTreeViewItem.Items.Refresh();
                btnRestoreSelected.IsEnabled = false;
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.onClickDeSelectAll");
        }
        
        /// <summary>
        /// Same logic as onChkRestoreCalItem, but for the contacts view: any checked contact
        /// enables restore, none disables it.
        /// </summary>
        public void onChkRestoreItem(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onChkRestoreItem");
            foreach (contactDetail detail in detailsTreeViewItem.Items)
            {
                if (detail.isSelectedForRestore)
                {
                    btnRestoreSelected.IsEnabled = true;
                    return;
                }
            }

            btnRestoreSelected.IsEnabled = false;
            m_btwConfig.ODS(false,"-pimObjectPicker.onChkRestoreItem");
        }
        
        /// <summary>
        /// Runs on its own STA thread so the progress dialog keeps its own message loop while the
        /// UI thread is blocked in Join during restores.
        /// </summary>
        public void restoreStatusThread()
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.restoreStatusThread");
            restoreStatus rs = new restoreStatus();
            rs.m_rp = m_rp;
            // Setting m_rs is the signal OnRestoreSelected polls for; the dialog exists before the
            // restore loop starts calling it.
            m_rp.m_rs = rs;
            // Blocks this thread until the dialog closes.
            rs.ShowDialog();
            rs = null;
            // Clearing the link after the dialog closes means a later OnRestoreSelected can again
            // poll for null until a new dialog is shown.
            m_rp.m_rs = null;
            m_btwConfig.ODS(false,"-pimObjectPicker.restoreStatusThread");
        }
        
        /// <summary>
        /// Restores the one file named by m_strRestoreFile and sets m_OperationFailed only on
        /// BTW_CONFIG_RC_ERROR; any other return code leaves the flag as the caller reset it.
        /// </summary>
        public void restoreWorkerThread()
        {
            if (m_btwConfig.RestoreDevice(m_strRestoreFile) == BTW_CONFIG_RETCODE.BTW_CONFIG_RC_ERROR)
            {
                m_OperationFailed = true;
            }   
        }
        
        public void onSearchKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            m_btwConfig.ODS(false, "+pimObjectPicker.onSearchKeyUp");
            // Only Return starts a search; other keys are ignored, and the routed args are passed
            // as null since onSearchBackups does not read them.
            if (e.Key == Key.Return)
            {
                onSearchBackups(sender, null);
            }
            m_btwConfig.ODS(false, "-pimObjectPicker.onSearchKeyUp");
        }
        
        /// <summary>
        /// Asks for confirmation, then deletes the selected backup's folder with all its contents
        /// and removes it from the backup and search lists. Nothing happens on No, or if the
        /// selected tree item is not a backupDetails.
        /// </summary>
        public void onDeleteBackup(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onDeleteBackup");
            
            MessageBoxResult result = App.ShowMessage(this,App.GetString(App.BTWUIExtResourceIDS.stringDeleteBackup), App.GetString(App.BTWUIExtResourceIDS.stringConfirmDeleteBackup), MessageBoxButton.YesNo);
            
            if (result == MessageBoxResult.Yes)
            {
                backupDetails itemToDelete = backupTree.SelectedItem as backupDetails;

                if (itemToDelete != null)
                {
                    Directory.Delete(itemToDelete._path, true);
                    
                    // Refresh the List
                    
                    backupList myBkList = backupListItem.ItemsSource as backupList;
                    // The backup list is rebuilt after the folder is gone, so the deleted backup
                    // no longer shows.
                    myBkList.RefreshBackupList();
                    
                    // Delete the item from the search list.
                    
                    searchList mySearchList = searchListItem.ItemsSource as searchList;
                    if (mySearchList != null)
                    {
                        mySearchList.DeleteBackupNode(itemToDelete);
                    }
                }
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.onDeleteBackup");
        }
        
        /// <summary>
        /// Restores the checked items of the visible details view, contacts first if both are
        /// visible. For each path it counts the checked items, starts the status dialog thread,
        /// waits for it, then restores item by item. The loop stops on a cancel from the dialog or
        /// on the first failure; e.g. with 3 items checked and the 2nd failing, m_nTotal is 3,
        /// m_nCurrent reaches 2 and an error message is shown.
        /// </summary>
        public void OnRestoreSelected(object sender, RoutedEventArgs e)
        {
   
            m_btwConfig.ODS(false,"+pimObjectPicker.OnRestoreSelected");

            // Stays false when neither view is visible or the loop never runs, so no error message
            // is shown in those cases.
            bool fRestoreError = false;

            if (detailsTreeViewItem.IsVisible)
            {
                contactList myContactList = detailsTreeViewItem.ItemsSource as contactList;
                // Restore stays disabled while the loop runs and is enabled again afterwards,
                // whatever the outcome.
                btnRestoreSelected.IsEnabled = false;
                m_rp.m_fCancelled = false;
                m_rp.m_nCurrent = 0;
                m_rp.m_nObjType = wbtapiM.BTWConfig.BTW_CLASS_CONTACT;
                m_rp.m_nTotal = 0;

                // m_nTotal must be counted before the dialog opens, so the dialog can show current
                // out of total from its first update.
                foreach (contactDetail detail in myContactList)
                {
                    if (detail.isSelectedForRestore)
                    {
                        m_rp.m_nTotal++;
                    }
                }

                // Cleared before the thread starts, so the polling loop below waits for this run's
                // dialog rather than an earlier one.
                m_rp.m_rs = null;
                Thread statusThread = new Thread(new ThreadStart(this.restoreStatusThread));
                statusThread.SetApartmentState(ApartmentState.STA);
                statusThread.Start();
                // Polls every 100 ms until restoreStatusThread has linked the new dialog, since
                // SetProgressExt is called on it next.
                while (m_rp.m_rs == null)
                {
                    Thread.Sleep(100);
                }

                foreach (contactDetail detail in myContactList)
                {
                    // m_fCancelled was reset above, so only a cancel during this run stops the
                    // loop, before the next item starts.
                    if (m_rp.m_fCancelled)
                    {
                        break;
                    }
                    if (detail.isSelectedForRestore)
                    {
                        // Incremented before the dialog is updated, so the first restore shows as
                        // 1 of m_nTotal.
                        m_rp.m_nCurrent++;
                        m_rp.m_rs.SetProgressExt();
                        
                        m_strRestoreFile = detail._strFileName;
                        // Reset for each item, because the worker only ever sets the flag to true.
                        m_OperationFailed = false;
                        Thread restoreThread = new Thread(new ThreadStart(this.restoreWorkerThread));
                        restoreThread.SetApartmentState(ApartmentState.STA);
                        restoreThread.Start();

                        // Wait for the thread to end
                        restoreThread.Join();

                        fRestoreError = m_OperationFailed;

                        if (fRestoreError)
                        {
                            break;
                        }
                    }
                }
                btnRestoreSelected.IsEnabled = true;
            }

            else if (detailsTreeViewCalendarItem.IsVisible)
            {
                calendarList myCalList = detailsTreeViewCalendarItem.ItemsSource as calendarList;
                btnRestoreSelected.IsEnabled = false;
                // The calendar path sets the event object type and reads each calendarDetail's
                // _fileName; otherwise it matches the contacts path step for step.
                m_rp.m_nObjType = wbtapiM.BTWConfig.BTW_CLASS_EVENT;
                m_rp.m_fCancelled = false;
                m_rp.m_nCurrent = 0;
                m_rp.m_nTotal = 0;

                foreach (calendarDetail calDetail in myCalList)
                {
                    if (calDetail.isSelectedForRestore)
                    {
                        m_rp.m_nTotal++;
                    }
                }

                m_rp.m_rs = null;
                Thread statusThread = new Thread(new ThreadStart(this.restoreStatusThread));
                statusThread.SetApartmentState(ApartmentState.STA);
                statusThread.Start();
                while (m_rp.m_rs == null)
                {
                    Thread.Sleep(100);
                }

                foreach (calendarDetail calDetail in myCalList)
                {
                    if (m_rp.m_fCancelled)
                    {
                        break;
                    }
                    if (calDetail.isSelectedForRestore)
                    {
                        m_rp.m_nCurrent++;
                        m_rp.m_rs.SetProgressExt();
                        
                        m_strRestoreFile = calDetail._fileName;
                        m_OperationFailed = false;
                        Thread restoreThread = new Thread(new ThreadStart(this.restoreWorkerThread));
                        restoreThread.SetApartmentState(ApartmentState.STA);
                        restoreThread.Start();


                        // Wait for the thread to end
                        restoreThread.Join();

                        fRestoreError = m_OperationFailed;

                        if (fRestoreError)
                        {
                            break;
                        }
                    }
                }
                btnRestoreSelected.IsEnabled = true;
            }
            // Closes the progress dialog; any exception is ignored, e.g. when no restore ran and
            // no dialog is linked, so the error message below still appears.
            try
            {
                m_rp.m_rs.doneWithProgressDlgExt();
            }
            catch (Exception)
            {
            }

            if (fRestoreError == true)
            {
                wbtOSUtils osUtils = new wbtOSUtils();
                // Shown once after the loop stops, with the window title as caption and text 11028
                // read through GetStringFromBtrez.
                App.ShowMessage(this, Title, osUtils.GetStringFromBtrez(11028), MessageBoxButton.OK);
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.OnRestoreSelected");
        }
        
        /// <summary>
        /// Clears the search results, the search box and the details pane, then shows the search
        /// button again in place of the clear button; nothing changes if the search node has no
        /// searchList.
        /// </summary>
        public void onClearSearch(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onClearSearch");
            searchList mySearchList = searchListItem.ItemsSource as searchList;

            if (mySearchList != null)
            {
                mySearchList.clearSearch();
                txtSearch.Clear();
                detailsTreeView.Items.Clear();
                
                btnClearSearch.IsEnabled = false;
                
                // Hide the clear button
                
                btnSearch.Visibility = Visibility.Visible;
                btnClearSearch.Visibility = Visibility.Hidden;
                
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.onClearSearch");
        }

        /// <summary>
        /// Collapses every realized node below parent, depth first: children of an item are
        /// collapsed before the item itself. Items whose containers are not yet generated yield
        /// null and are skipped.
        /// </summary>
        private void collapseAllNodes(TreeViewItem parent)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.collapseAllNodes");

            foreach (var item in parent.Items)
            {
                ItemsControl container = parent.ItemContainerGenerator.ContainerFromItem(item) as ItemsControl;
                if (container != null)
                    collapseAllNodes(container as TreeViewItem);
                TreeViewItem tvitem = container as TreeViewItem;
                if (tvitem != null)
                {
                    tvitem.IsExpanded = false;
                }
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.collapseAllNodes");
        }
        
        
        /// <summary>
        /// Scrolls the viewer so the given point lies about 200 pixels above the bottom of the
        /// viewport, clamped to the scroll range. E.g. Y=500 in a 400-high viewport gives 300;
        /// added to an offset of 50 that is 350, cut to a ScrollableHeight of 320. Y=100 gives
        /// -100, plus 50 is -50, clamped to 0.
        /// </summary>
        private void ScrollIfNeeded(ScrollViewer s, Point mouseLocation)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.ScrollIfNeeded");
            
            if (s != null)
            {
                double offset = 0;
                offset = mouseLocation.Y - s.ViewportHeight  + 200; 
                
                // A zero offset means the point is already at the target height, so no scroll is
                // made.
                if (offset != 0)
                {
                    offset = offset + s.VerticalOffset;
                    if (offset < 0)
                        offset = 0;
                    else if (offset > s.ScrollableHeight)
                        offset = s.ScrollableHeight;
                    
                    s.ScrollToVerticalOffset(offset);
                }
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.ScrollIfNeeded");
        }
        
        /// <summary>
        /// Runs a search for the trimmed text; empty or whitespace-only text does nothing. With
        /// hits, the search node is expanded, selected and scrolled into view.
        /// </summary>
        public void onSearchBackups(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onSearchBackups");
            
            if (txtSearch.Text.Trim().Length != 0)
            {
                searchList mySearchList = searchListItem.ItemsSource as searchList;

                if (mySearchList != null)
                {
                    this.Cursor = Cursors.Wait;
                    // A wait cursor is shown during the search and the arrow is set back after it.
                    mySearchList.searchPimItems(txtSearch.Text.Trim());
                    
                    // Enable the Clear button
                    
                    btnClearSearch.IsEnabled = true;

                    // With no hits, the clear button is still enabled and swapped in, but the
                    // search node and details pane are left as they were.
                    if (mySearchList.Count > 0)
                    {
                        searchListItem.IsExpanded = true;
                        searchListItem.IsSelected = true;
                        // The header gives the hit count and the trimmed search text between
                        // localized strings.
                        searchResultsDummyItem.Header = App.GetString(App.BTWUIExtResourceIDS.stringFound) + " " + mySearchList.Count + " " + App.GetString(App.BTWUIExtResourceIDS.stringFoundMessage) + " " + txtSearch.Text.Trim() + ".\n" + App.GetString(App.BTWUIExtResourceIDS.stringFoundMessage1);
                        searchResultsDummyItem.Visibility = Visibility.Visible;
                        // When there are hits, a text node with the count is shown in the details
                        // pane, and the search node is selected and scrolled into view. A repeated
                        // search with the search node still selected finds the text node there.
                        if (!detailsTreeView.Items.Contains(searchResultsDummyItem))
                            detailsTreeView.Items.Add(searchResultsDummyItem);

                        searchListItem.TranslatePoint(new Point(0, 0), backupListItem);
                        // The search node's position relative to the whole tree is the point
                        // passed to ScrollIfNeeded.
                        Point ml = searchListItem.TranslatePoint(new Point(0, 0), backupTree);
                        // The tree's scroll viewer is found as the first child of the tree's first
                        // visual child; if either lookup gives nothing, no scroll happens.
                        DependencyObject child = VisualTreeHelper.GetChild(backupTree, 0);
                        ScrollViewer s = null;

                        if (child != null)
                        {
                            s = VisualTreeHelper.GetChild(child, 0) as ScrollViewer;

                            if (s != null)
                                ScrollIfNeeded(s, ml);
                        }

                        // Focus moves to the tree so keyboard navigation continues from the
                        // selected search node.
                        backupTree.Focus();
                    }

                    // Change the visibility of the clear button.

                    btnSearch.Visibility = Visibility.Hidden;
                    btnClearSearch.Visibility = Visibility.Visible;

                    this.Cursor = Cursors.Arrow;
                }
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.onSearchBackups");
        }
        
        /// <summary>
        /// Handles a double-click on one of the two link items in the details pane by selecting the
        /// matching calendar or contacts child of the tree item saved by OnItemSelected. It relies
        /// on backupTree.Tag having been set by an earlier selection.
        /// </summary>
        public void onMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onMouseDoubleClick");
            
            TreeViewItem item = sender as TreeViewItem;
            if (item != null)
            {
                TreeViewItem treeItem = backupTree.Tag as TreeViewItem;
                // The saved item is expanded first, so its child containers can be generated
                // before ContainerFromItem looks them up.
                treeItem.IsExpanded = true;
                TreeViewItem itemToSelect = null;
                if (item == detailTreeViewCalendarDummyItem)
                {
                    for (int i = 0; i < treeItem.Items.Count; i++)
                    {
                        // Children are scanned in order, and the first one of the wanted type is
                        // selected.
                        backupType backType = treeItem.Items[i] as backupType;
                        if (backType._typename == backupType.typeName.typeCalendar)
                        {
                            itemToSelect = treeItem.ItemContainerGenerator.ContainerFromItem(treeItem.Items[i]) as TreeViewItem;
                            break;
                        }
                    }
                }
                else if (item == detailTreeViewContactsDummyItem)
                {
                    for (int i = 0; i < treeItem.Items.Count; i++)
                    {
                        backupType backType = treeItem.Items[i] as backupType;
                        if (backType._typename == backupType.typeName.typeContact)
                        {
                            itemToSelect = treeItem.ItemContainerGenerator.ContainerFromItem(treeItem.Items[i]) as TreeViewItem;
                            break;
                        }
                    }
                }
                // Selecting the child raises the tree's selection change, which loads that child's
                // items into the details pane.
                if (itemToSelect != null)
                {
                    itemToSelect.IsSelected = true;
                }
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.onMouseDoubleClick");
        }
        
        
        // Sets the TreeView Item selected and expanded
        
        public void OnItemSelected(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.OnItemSelected");
            TreeViewItem item = e.OriginalSource as TreeViewItem;
            item.IsExpanded = true;
            
            // Set the current tree item into a tag on the tree
            
            backupTree.Tag = item;
        
            m_btwConfig.ODS(false,"-pimObjectPicker.OnItemSelected");
        }

        /// <summary>
        /// Rebuilds the details pane for the new tree selection. A backupType node loads its
        /// contacts or calendar items, filtered by its search criteria. A backupDetails node
        /// enables delete and offers links to the types it holds; anything else leaves the pane
        /// empty with delete off.
        /// </summary>
        public void onbackupTreeSelItemChanged(object sender, RoutedEventArgs e)
        {
            m_btwConfig.ODS(false,"+pimObjectPicker.onbackupTreeSelItemChanged");
            RoutedPropertyChangedEventArgs<Object> ee = (RoutedPropertyChangedEventArgs<Object>)e;
            TreeView tree = sender as TreeView;

            if (tree != null)
            {
                backupType selItem = tree.SelectedItem as backupType;
                
                if ((selItem) != null)
                {
                    // The pane is cleared first, so only the view for the current selection is
                    // shown.
                    detailsTreeView.Items.Clear();
                    
                    switch (selItem._typename)
                    {
                        case backupType.typeName.typeContact:
                        {
                            Cursor previousCursor = this.Cursor;
                            this.Cursor = Cursors.Wait;
                            detailsTreeView.Items.Add(detailsTreeViewItem);
                            detailsTreeViewItem.Visibility = Visibility.Visible;
                            contactList myClist = detailsTreeViewItem.ItemsSource as contactList;
                            // Loads contacts from the node's backup path with its search criteria,
                            // under a wait cursor that is set back afterwards.
                            myClist.GetContacts(selItem._path, selItem._searchCriteria);
                            
                            // Enable the Select and DeSelect all
                            
                            txtSelectAll.IsEnabled = true;
                            txtDeselectAll.IsEnabled = true;
                            
                            this.Cursor = previousCursor;
                        }
                        break;
                        
                        case backupType.typeName.typeCalendar:
                        {
                            Cursor previousCursor = this.Cursor;
                            this.Cursor = Cursors.Wait;
                            
                            calendarList myCalList = detailsTreeViewCalendarItem.ItemsSource as calendarList;
                            
                            // Add the Tree View back
                            
                            detailsTreeView.Items.Add(detailsTreeViewCalendarItem);
                            detailsTreeViewCalendarItem.Visibility = Visibility.Visible;

                            myCalList.GetCalendarItems(selItem._path, selItem._searchCriteria);
                            
                            // Enable the Select and DeSelect all
                            
                            txtSelectAll.IsEnabled = true;
                            txtDeselectAll.IsEnabled = true;
                            
                            this.Cursor = previousCursor;
                        }
                        break;
                    }
                    
                    // Delete only applies to whole backups, so it is turned off while a single
                    // type node is selected.
                    btnDeleteBackup.IsEnabled = false;
                }
                else
                {
                    detailsTreeView.Items.Clear();
                    
                    // Disable the Select and DeSelect all
                    
                    txtSelectAll.IsEnabled = false;
                    txtDeselectAll.IsEnabled = false;
                    
                    // Check for Selected item as a Backup Tree Item.

                    backupDetails backItem = tree.SelectedItem as backupDetails;
                    
                    // Enable Delete Button
                    
                    if (backItem != null)
                    {
                        btnDeleteBackup.IsEnabled = true;
                        
                        // Put the menu items back

                        if (backItem.BackupType.Count > 0)
                        {
                            // Only the first two BackupType entries are checked, so a backup that
                            // holds both types gets both link items, calendar first.
                            if (
                                (backItem.BackupType[0]._typename == backupType.typeName.typeCalendar) || 
                                ((backItem.BackupType.Count==2) && (backItem.BackupType[1]._typename == backupType.typeName.typeCalendar))
                            )
                            {
                                detailsTreeView.Items.Add(detailTreeViewCalendarDummyItem);
                                detailTreeViewCalendarDummyItem.Visibility = Visibility.Visible;
                            }
                            
                            if (
                                (backItem.BackupType[0]._typename == backupType.typeName.typeContact) ||
                                ((backItem.BackupType.Count==2) && (backItem.BackupType[1]._typename == backupType.typeName.typeContact))
                            )
                            {
                                detailsTreeView.Items.Add(detailTreeViewContactsDummyItem);
                                detailTreeViewContactsDummyItem.Visibility = Visibility.Visible;
                            }
                        }
                    }
                    else
                    {
                        btnDeleteBackup.IsEnabled = false;
                    }
                }
            }
        
            m_btwConfig.ODS(false,"-pimObjectPicker.onbackupTreeSelItemChanged");
        }
        
        /// <summary>
        /// Sets the window icon and, for PDA and computer devices, the title, caption and
        /// description from localized strings. A phone only gets its icon, and other device types
        /// keep the markup defaults.
        /// </summary>
        private void UICustomizeForDeviceType()
        {
            Uri customImageURI = null;
            m_btwConfig.ODS(false,"+pimObjectPicker.UICustomizeForDeviceType");
            
            BTW_DEVICE_TYPE devType = m_btwConfig.GetDeviceType();
            
            switch (devType)
            {
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PHONE:
                    customImageURI = new Uri(@"pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_PDA:
                    Title = App.GetString(App.BTWUIExtResourceIDS.stringPDAPimObjectPickerTitle);
                    txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAPimObjectPickerCaption);
                    txtPhoneRestoreDescription.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAPimObjectPickerDescription);

                    customImageURI = new Uri(@"pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);
                    break;
                case BTW_DEVICE_TYPE.BTW_DEVICE_TYPE_COMPUTER:
                    Title = App.GetString(App.BTWUIExtResourceIDS.stringComputerPimObjectPickerTitle);
                    txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerPimObjectPickerCaption);
                    txtPhoneRestoreDescription.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputerPimObjectPickerDescription);

                    customImageURI = new Uri(@"pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
                    break;
            }

           // With no matching device type the URI stays null and the window keeps its current
           // icon.
           if (customImageURI != null)
            {
                this.Icon = BitmapFrame.Create(customImageURI);
            }

            m_btwConfig.ODS(false,"-pimObjectPicker.UICustomizeForDeviceType");
        }
    }
}
