/*
 * Runs backup and restore for the current device through a shared BTWConfig, with all dialogs
 * owned by the parent window. Both paths call GetBackupObjectTypes under a wait cursor and branch
 * on its return code. On success a picker window opens modally. Not-started, the HFP/DUN case and
 * any other code each show their own error message. Backup also needs at least one of calendar,
 * contacts, email or notes to be backupable, and restore first needs at least one subfolder in the
 * path from getBackupRestorePath.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Input;

using wbtapiM;

namespace BTWUIExt
{
    class BackupRestoreHelper
    {
        /// <summary>
        /// Shared configuration object; every status query and device call in this class goes
        /// through it, and it is handed on to the picker windows.
        /// </summary>
        BTWConfig m_btwConfig;
        /// <summary>
        /// Owner of the picker windows and message boxes, and the element whose cursor shows the
        /// busy state.
        /// </summary>
        Window m_parentWindow;

        public BackupRestoreHelper(BTWConfig btwConfig, Window parentWindow)
        {
            m_btwConfig = btwConfig;
            m_btwConfig.ODS(false,"+BackupRestoreHelper.BackupRestoreHelper");
            m_parentWindow = parentWindow;
            m_btwConfig.ODS(false, "-BackupRestoreHelper.BackupRestoreHelper");
        }

        public void BackupDevice()
        {
            m_btwConfig.ODS(false,"+BackupRestoreHelper.BackupDevice");
            // The wait cursor covers only the synchronous GetBackupObjectTypes call; it is reset
            // before any dialog or message appears.
            m_parentWindow.Cursor = Cursors.Wait;
            BTW_CONFIG_RETCODE BackupObjectTypesStatus = m_btwConfig.GetBackupObjectTypes();
            m_parentWindow.Cursor = Cursors.Arrow;
            if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_SUCCESS)
            {
                // The picker is offered only if at least one of the four object kinds can be
                // backed up; otherwise an informational message is shown instead.
                if ((m_btwConfig.canBackupCalendar()) || (m_btwConfig.canBackupContacts()) || (m_btwConfig.canBackupEmail()) || (m_btwConfig.canBackupNotes()))
                {
                    backupObjectPicker BackupWindow = new backupObjectPicker(m_btwConfig);
                    BackupWindow.Owner = m_parentWindow;
                    // ShowDialog blocks until the picker closes, so the closing ODS call runs only
                    // after the whole backup interaction is over.
                    BackupWindow.ShowDialog();
                }
                else
                {
                    App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringBackup), 
                        App.GetString(App.BTWUIExtResourceIDS.stringNoObjectstoBackup), MessageBoxButton.OK);
                }
            }
            else if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_NOT_STARTED)
            {
                // The resource string is a format string whose placeholder takes the device name.
                String message = 
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringErrorConnectingDevice), m_btwConfig.getDeviceName());
                App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError), message, MessageBoxButton.OK);
            }
            else if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_ERR_DISC_HFP_DUN)
            {
                App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError),
                    App.GetString(App.BTWUIExtResourceIDS.stringBackupDisconnectHFPDun), MessageBoxButton.OK);
            }
            else
            {
                // Any other return code ends here with a generic failure message that names the
                // device.
                String message =
                    String.Format(App.GetString(App.BTWUIExtResourceIDS.stringCouldNotCompleteOperation), m_btwConfig.getDeviceName());
                App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError), message, MessageBoxButton.OK);
            }
            m_btwConfig.ODS(false,"-BackupRestoreHelper.BackupDevice");
        }

        public void RestoreDevice()
        {
            m_btwConfig.ODS(false,"+BackupRestoreHelper.RestoreDevice");
            System.IO.DirectoryInfo restorePath = new System.IO.DirectoryInfo(m_btwConfig.getBackupRestorePath());
            // This first GetDirectories call only probes the folder: a missing folder throws
            // DirectoryNotFoundException and gets the same no-backups message as an empty folder,
            // so the second call below can assume the folder exists.
            try
            {
                restorePath.GetDirectories();
            }
            catch(System.IO.DirectoryNotFoundException)
            {
                App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringBackup),
                    App.GetString(App.BTWUIExtResourceIDS.stringNoDeviceBackups), MessageBoxButton.OK);

                return;
            }
            
            // A folder that holds only files, with no subfolders, also counts as empty and ends
            // with the no-backups message.
            if (restorePath.GetDirectories().Length == 0)
            {
                App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringBackup),
                    App.GetString(App.BTWUIExtResourceIDS.stringNoDeviceBackups), MessageBoxButton.OK);
            }
            else
            {
                m_parentWindow.Cursor = Cursors.Wait;
                BTW_CONFIG_RETCODE BackupObjectTypesStatus = m_btwConfig.GetBackupObjectTypes();
                m_parentWindow.Cursor = Cursors.Arrow;
                if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_SUCCESS)
                {
                        // Unlike backup, restore opens its picker on success without checking any
                        // of the canBackup queries.
                        pimObjectPicker RestoreWindow = new pimObjectPicker(m_btwConfig);
                        RestoreWindow.Owner = m_parentWindow;
                        RestoreWindow.ShowDialog();
                }
                else if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_NOT_STARTED)
                {
                    String message =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringErrorConnectingDevice), m_btwConfig.getDeviceName());
                    App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError), message, MessageBoxButton.OK);
                }
                else if (BackupObjectTypesStatus == BTW_CONFIG_RETCODE.BTW_STATUS_ERR_DISC_HFP_DUN)
                {
                    // This branch uses the standard MessageBox with an Asterisk icon instead of
                    // App.ShowMessage, so the message text comes before the title in the argument
                    // list.
                    MessageBox.Show(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringBackupDisconnectHFPDun),
                        App.GetString(App.BTWUIExtResourceIDS.stringConnectionError), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    String message =
                        String.Format(App.GetString(App.BTWUIExtResourceIDS.stringCouldNotCompleteOperation), m_btwConfig.getDeviceName());
                    App.ShowMessage(m_parentWindow, App.GetString(App.BTWUIExtResourceIDS.stringConnectionError), message, MessageBoxButton.OK);
                }
            }
            m_btwConfig.ODS(false,"-BackupRestoreHelper.RestoreDevice");
        }
    }
}
