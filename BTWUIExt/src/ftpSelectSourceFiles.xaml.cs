/*
 * Wizard page where the user gathers files into fileListBox by a file dialog, a folder dialog or
 * drag and drop. Each entry is stored with its shell icon from SHGetFileInfo. Next stays off until
 * the list has an entry, and it turns off again when removals empty the list. Next copies the
 * paths into the shared m_wizardData._sourceFiles. With FTP installed it then navigates to the
 * destination-folder page and forwards that page's result through wizardPage_Return. Otherwise it
 * sends the files with SendFileToDevice and returns Finished.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Navigation;

using System.Runtime.InteropServices;
using SysDrawing = System.Drawing;

using Forms = System.Windows.Forms;


namespace BTWUIExt
{
    /// <summary>
    /// Interaction logic for ftpSelectSourceFiles.xaml
    /// </summary>
    public partial class ftpSelectSourceFiles : PageFunction<ftpWizardResult>
    {
        /// <summary>
        /// Wizard state shared with the following pages; its _sourceFiles list and _btwConfig are
        /// read and written here.
        /// </summary>
        ftpWizardData m_wizardData;
        public ftpSelectSourceFiles(ftpWizardData wizardData)
        {
            this.InitializeComponent();
            m_wizardData = wizardData;

            // The folder button is collapsed in every case, so IsEnabled below only matters if
            // something makes it visible again.
            btnBrowseFolders.Visibility = Visibility.Collapsed;
            if (m_wizardData._btwConfig.isFTPInstalled())
            {
                btnBrowseFolders.IsEnabled = true;
            }
            else
            {
                btnBrowseFolders.IsEnabled = false;
                // Without FTP this page is the last step, so Next is relabelled as Send.
                nextButton.Content = App.GetString(App.BTWUIExtResourceIDS.stringSend);
            }

            nextButton.IsEnabled = false;
            btnRemove.IsEnabled = false;


        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty list.
            while (m_wizardData._sourceFiles.Count > 0)
            { 
                // Emptying the existing list in place, rather than replacing it, keeps the same
                // collection object that later pages read; paths left from an earlier visit to
                // this page are cleared first.
                m_wizardData._sourceFiles.RemoveAt(0);
            }
            // The as cast yields null if ItemsSource is not a fileList, and the loop would then
            // throw on Count.
            fileList currentPath= this.fileListBox.ItemsSource as fileList;
            for (int counter = 0; counter < currentPath.Count; counter++)
            {
                m_wizardData._sourceFiles.Add(currentPath[counter].Path); 
            }
            if (m_wizardData._btwConfig.isFTPInstalled())
            {
                ftpSelectDestinatinFolder wizardPage = new ftpSelectDestinatinFolder(m_wizardData);
                wizardPage.Return += new ReturnEventHandler<ftpWizardResult>(wizardPage_Return);
                this.NavigationService.Navigate(wizardPage);
            }
            else // Must be OPP client.
            {
                // Send the files and when done call OnReturn.
                String files = "";
                foreach(String strFile in m_wizardData._sourceFiles)
                {
                    // Each path is quoted and followed by a space, so a and b become "a" "b" with
                    // a trailing space, and paths that contain spaces stay whole.
                    files = files + "\"" + strFile + "\" ";
                }
                m_wizardData._btwConfig.SendFileToDevice(files);

                // Sending happens before OnReturn, so the wizard ends with Finished once
                // SendFileToDevice has returned.
                this.OnReturn(new ReturnEventArgs<ftpWizardResult>(ftpWizardResult.Finished));
            }

        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.OnReturn(new ReturnEventArgs<ftpWizardResult>(ftpWizardResult.Canceled));
        }

        /// <summary>
        /// Remove is on only while an item is selected; a change that clears the selection turns
        /// it off.
        /// </summary>
        private void onSelectItem(object sender, RoutedEventArgs e)
        {
            btnRemove.IsEnabled = fileListBox.SelectedIndex != -1;
        }        

        private void onRemoveClick(object sender, RoutedEventArgs e)
        {
            fileList currentList = this.fileListBox.ItemsSource as fileList;
            currentList.RemoveAt(fileListBox.SelectedIndex); // Index guaranteed to be valid becuase non selection disables button and can't have a selection in an empty list.
            // Removing the item clears the selection, so Remove is turned off until a new item is
            // selected.
            btnRemove.IsEnabled = false;
            if (currentList.Count == 0)
            {
                nextButton.IsEnabled = false;
            }
        }

        private void onBrowseFoldersClick(object sender, RoutedEventArgs e)
        {
            Forms.FolderBrowserDialog openDialog=new Forms.FolderBrowserDialog();
            if (openDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                fileList currentList = this.fileListBox.ItemsSource as fileList;
                // SHGetFileInfo writes the icon handle into nativeInfo.hIcon; the returned pointer
                // is not used for the icon.
                SHFILEINFO nativeInfo = new SHFILEINFO();
                uint attributes = (uint)Marshal.SizeOf(nativeInfo);
                uint uLargeIcon = 0x0; // Small icon could be used too, but sharp image transformation needed for BitmapFrame.
                IntPtr iconPtr = Win32.SHGetFileInfo(openDialog.SelectedPath, 0, ref nativeInfo,
                    (uint)Marshal.SizeOf(nativeInfo), Win32.SHGFI_ICON|uLargeIcon);
                SysDrawing.Icon currentIcon;
                // Icon.FromHandle wraps the shell's handle, and the resulting Icon is stored in
                // the list entry for display.
                currentIcon = System.Drawing.Icon.FromHandle(nativeInfo.hIcon);
                currentList.addFile(openDialog.SelectedPath, currentIcon);
                nextButton.IsEnabled = true;
            }
        }

        private void fileDragOver(object sender, DragEventArgs args)
        {
            // Only file-drop data, including data that can be converted to it, gets the Copy
            // effect; anything else is refused with None.
            if (args.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                args.Effects = DragDropEffects.Copy;
            }
            else
            {
                args.Effects = DragDropEffects.None;
            }
        }

        private void fileDrop(object sender, DragEventArgs args)
        {
            if (args.Data.GetDataPresent(DataFormats.FileDrop, true) == true)
            {
                // Valid file was dropped.
                fileList currentList = this.fileListBox.ItemsSource as fileList;
                String[] dropList = args.Data.GetData(DataFormats.FileDrop, true) as String[];
                SHFILEINFO nativeInfo;
                // Each dropped path is added in drop order; the shell returns folder icons for
                // folders, so folders are accepted like files.
                foreach (String strFile in dropList)
                {
                    nativeInfo = new SHFILEINFO();
                    uint attributes = (uint)Marshal.SizeOf(nativeInfo);
                    uint uLargeIcon = 0x0; // Small icon could be used too, but sharp image transformation needed for BitmapFrame.
                    IntPtr iconPtr = Win32.SHGetFileInfo(strFile, 0, ref nativeInfo,
                        (uint)Marshal.SizeOf(nativeInfo), Win32.SHGFI_ICON | uLargeIcon);
                    SysDrawing.Icon currentIcon = System.Drawing.Icon.FromHandle(nativeInfo.hIcon);
                    currentList.addFile(strFile, currentIcon);

                    nextButton.IsEnabled = true;
                }
            }
        }

        private void onBrowseFilesClick(object sender, RoutedEventArgs e)
        {
            Forms.OpenFileDialog openDialog = new Forms.OpenFileDialog();
            openDialog.Multiselect = true;

            // FTP or OPP allows any file type, BIP alone limits the dialog to image extensions,
            // and with none of the three the method throws before the dialog opens.
            if (m_wizardData._btwConfig.isFTPInstalled() || m_wizardData._btwConfig.isOPPInstalled())
            {
                // FTP or OPP client so no file type restrictions.
            }
            else if (m_wizardData._btwConfig.isBIPInstalled())
            {
                openDialog.Filter = "Images|*.jpg;*.jpeg;*.jpe;*.jfif;*.gif;*.tif;*.tiff;*.bmp;*.png;*.ico";
            }
            else
            {
                throw new System.Exception("How did we get here! :(");
            }
            if (openDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                fileList currentList = this.fileListBox.ItemsSource as fileList;
                SHFILEINFO nativeInfo;
                // FileNames holds every selected file because Multiselect is on; a cancelled
                // dialog adds nothing and leaves Next as it was.
                foreach (String strFile in openDialog.FileNames)
                {
                    nativeInfo = new SHFILEINFO();
                    uint attributes = (uint)Marshal.SizeOf(nativeInfo);
                    uint uLargeIcon = 0x0; // Small icon could be used too, but sharp image transformation needed for BitmapFrame.
                    IntPtr iconPtr = Win32.SHGetFileInfo(strFile, 0, ref nativeInfo,
                        (uint)Marshal.SizeOf(nativeInfo), Win32.SHGFI_ICON | uLargeIcon);
                    SysDrawing.Icon currentIcon = System.Drawing.Icon.FromHandle(nativeInfo.hIcon);
                    currentList.addFile(strFile, currentIcon);

                    nextButton.IsEnabled = true;
                }
            }
        }

        public void wizardPage_Return(object sender, ReturnEventArgs<ftpWizardResult> e)
        {
            // Passing the child page's result on unwinds the wizard back to this page's own caller
            // with the same Finished or Canceled value.
            this.OnReturn(e);
        }
    }
}
