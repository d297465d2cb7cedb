/*
 * Builds the list of backup sets by scanning the folders under the configured backup/restore path.
 * Each set folder becomes a backupDetails entry, and each non-empty pb or cal subfolder adds a
 * contact or calendar backupType with that folder's path.
 */
using System.Collections.ObjectModel;
using wbtapiM;
using System.IO;


namespace BTWUIExt
{
    public class backupList : ObservableCollection<backupDetails>
    {
       
        public backupList()
        {
            RefreshBackupList();
        }

        /// <summary>
        /// Shared by all instances and read by RefreshBackupList, which the constructor calls at
        /// once, so it must be assigned before any list is created.
        /// </summary>
        public static BTWConfig m_btwConfig;


        //Function to refresh the backup list
        public void RefreshBackupList()
        {
            // Clearing first makes a repeated refresh replace the list instead of appending
            // duplicates.
            Clear();
            backupDetails bce;
            backupType bceType;

            DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());

            //Iterate through all the directories (backup set name)
            foreach (DirectoryInfo diBackupSetName in di.GetDirectories())
            {
                int iCountDir = 0;

                bce = new backupDetails(diBackupSetName.Name);

                //Iterate through all the directories (pb, cal)
                foreach (DirectoryInfo diBackupType in diBackupSetName.GetDirectories())
                {
                    // The set path is only recorded when the set has at least one subfolder; an
                    // entry without subfolders is never added anyway.
                    bce._path = diBackupSetName.FullName;
                    //Count type name contacts
                    if (diBackupType.Name == "pb")
                    {
                        bceType = new backupType(backupType.typeName.typeContact );
                        if (diBackupType.GetFiles().Length > 0)
                        {
                        bce._backupType.Add(bceType);
                        bceType._path = diBackupType.FullName;                     
                        }
                        iCountDir++;

                    }
                    //Count type name calendar
                    else if (diBackupType.Name == "cal")
                    {
                        bceType = new backupType(backupType.typeName.typeCalendar);
                        if (diBackupType.GetFiles().Length > 0)
                        {
                            bce._backupType.Add(bceType);
                            bceType._path = diBackupType.FullName;
                        }
                        iCountDir++;
                    }
                }

                // A set is listed only when both a pb and a cal folder exist, even if either is
                // empty and added no type. Name matching is case-sensitive, and sets with any
                // other layout are skipped.
                if (iCountDir == 2)
                {
                    Add(bce);
                }


            }
        }

    }
}
