/*
 * Searches every backup set under the configured backup/restore path for contacts and calendar
 * entries containing a text. It lists each set that has a match, together with the types that
 * matched. searchPimItems stores per-set and per-type state in fields, then parses files one at a
 * time. The parser callbacks read that state, create the set's entry on its first match and add a
 * backupType. They also raise _stopParsing so the rest of that type folder is skipped.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using wbtapiM;

namespace BTWUIExt
{
    public class searchList : ObservableCollection<backupDetails>
    {
        /// <summary>
        /// Path and name of the set being scanned, copied into the set's entry when its first match
        /// occurs.
        /// </summary>
        String _sCurPath;
        String _sCurName;
        /// <summary>
        /// Type and folder of the folder being scanned; each match records them in a new
        /// backupType.
        /// </summary>
        backupType.typeName _curTypeName;
        String _sCurTypePath;
        /// <summary>
        /// Raised by a callback on a match and cleared before each type folder. It ends the file
        /// loop and ignores later objects from the same file.
        /// </summary>
        Boolean _stopParsing;
        /// <summary>
        /// Null at the start of each set and created on the first match, so sets without matches
        /// never appear.
        /// </summary>
        backupDetails _backupDetails;

        /// <summary>
        /// Lowercased by searchPimItems; callbacks compare it against lowercased field values.
        /// </summary>
        public String _strSearchPattern;

        public static BTWConfig m_btwConfig;

        public searchList()
        {
          
        }

        /// <summary>
        /// Although this is an instance method, it works on the list passed as state, which
        /// searchPimItems sets to this same instance.
        /// </summary>
        public void ParseVCalCallback(Int64 bda, BTWVCalObject obj, Object o)
        {
            searchList SearchList = (searchList)o;
            SearchList.ParseCallbackInt(obj);
        }

        public void ParseCallbackInt(BTWVCalObject o)
        {
            if (_stopParsing) return;
            if (o.GetEndDate().ToLower().Contains(_strSearchPattern) ||
                    o.GetEventDescription().ToLower().Contains(_strSearchPattern) ||
                    o.GetEventSummary().ToLower().Contains(_strSearchPattern) ||
                    o.GetStartDate().ToLower().Contains(_strSearchPattern))
            {
                // The first match in a set creates its entry and adds it to this list. Later
                // matches in other type folders of that set append types to the same entry.
                if (_backupDetails == null)
                {
                    _backupDetails = new backupDetails(_sCurName);
                    _backupDetails._path = _sCurPath;
                    _backupDetails._searchCriteria = _strSearchPattern;
                    Add(_backupDetails);
                }
                backupType bceType = new backupType(_curTypeName);
                _backupDetails._backupType.Add(bceType);
                bceType._path = _sCurTypePath;
                bceType._searchCriteria = _strSearchPattern;
                // After a match, the type is reset and _stopParsing is raised, so each type is
                // added at most once per set; the caller stops at the next file boundary, and
                // the check at the top skips the rest of the same file.
                _curTypeName = backupType.typeName.typeUnknown;
                _sCurTypePath = null;
                _stopParsing = true;
            }
        }

        /// <summary>
        /// Casts the state object back to the list passed by searchPimItems and handles the contact
        /// on that instance.
        /// </summary>
        public static void ParseCallback(Int64 bda, BTWPIMObject obj, Object o)
        {
            searchList SearchList = (searchList)o;
            SearchList.ParseCallbackInt(obj);
    }


        public void ParseCallbackInt(BTWPIMObject o)
        {
            // Objects reported after a match in the same file are ignored.
            if (_stopParsing) return;
            if (o.GetTitle().ToLower().Contains(_strSearchPattern) ||
                    o.GetLastName().ToLower().Contains(_strSearchPattern) ||
                    o.GetFirstName().ToLower().Contains(_strSearchPattern) ||
                    o.GetSuffix().ToLower().Contains(_strSearchPattern) ||
                    o.GetJobTitle().ToLower().Contains(_strSearchPattern) ||
                    o.GetCompany().ToLower().Contains(_strSearchPattern) ||
                    o.GetBusinessPhone().ToLower().Contains(_strSearchPattern) ||
                    o.GetHomePhone().ToLower().Contains(_strSearchPattern) ||
                    o.GetBusinessFax().ToLower().Contains(_strSearchPattern) ||
                    o.GetBusinessAddress().ToLower().Contains(_strSearchPattern) ||
                    o.GetHomeAddress().ToLower().Contains(_strSearchPattern) ||
                    o.GetEmail().ToLower().Contains(_strSearchPattern) ||
                    o.GetNote().ToLower().Contains(_strSearchPattern) ||
                    o.GetMobilePhone().ToLower().Contains(_strSearchPattern))
            {
                // As with calendar matches, the set's entry is created on the first match only and
                // then shared.
                if (_backupDetails == null)
                {
                    _backupDetails = new backupDetails(_sCurName);
                    _backupDetails._path = _sCurPath;
                    _backupDetails._searchCriteria = _strSearchPattern;
                    Add(_backupDetails);
                }
                backupType bceType = new backupType(_curTypeName);
                _backupDetails._backupType.Add(bceType);
                bceType._path = _sCurTypePath;
                bceType._searchCriteria = _strSearchPattern;
                _curTypeName = backupType.typeName.typeUnknown;
                _sCurTypePath = null;
                 _stopParsing = true;
            }
        }

        public void searchPimItems(String strSearchPattern)
        {
            // A null pattern throws here. An empty pattern matches the first parsed object in each
            // folder, so every set with any parsed pb or cal entry is listed.
            _strSearchPattern = strSearchPattern.ToLower();            
            Clear();

            // Unlike backupList.RefreshBackupList, a set does not need both pb and cal folders to
            // be listed here.
            DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());

            //Iterate through all the directories (backup set name)
            foreach (DirectoryInfo diBackupSetName in di.GetDirectories())
            {
                // Reset per set so a match never adds its type to another set's entry.
                _backupDetails = null;

                _sCurPath = diBackupSetName.FullName;
                _sCurName = diBackupSetName.Name;

                //Iterate through all the directories (pb, cal)
                foreach (DirectoryInfo diBackupType in diBackupSetName.GetDirectories())
                {
                    if (diBackupType.Name == "pb")
                    {
                        DirectoryInfo diBackupFiles = new DirectoryInfo(diBackupType.FullName);
                        // The state is reset before each type folder so its files are scanned from
                        // a clean flag.
                        _stopParsing = false;
                        _curTypeName = backupType.typeName.typeContact;
                        _sCurTypePath = diBackupType.FullName;

                        foreach (FileInfo fiBackupFile in diBackupFiles.GetFiles())
                        {
                            Object obj = this;
                            m_btwConfig.ParseVCard(fiBackupFile.FullName, new wbtapiM._ObjectParseCallback(ParseCallback), ref obj);
                            // Stops after the file in which a match was found, so each type is
                            // recorded at most once per set.
                            if (_stopParsing) break;
                        }
                    }
                    else if (diBackupType.Name == "cal")
                    {
                        DirectoryInfo diBackupFiles = new DirectoryInfo(diBackupType.FullName);
                        _stopParsing = false;
                        _curTypeName = backupType.typeName.typeCalendar;
                        _sCurTypePath = diBackupType.FullName;

                        foreach (FileInfo fiBackupFile in diBackupFiles.GetFiles())
                        {
                            Object obj = this;
                            m_btwConfig.ParseVCAL(fiBackupFile.FullName, new wbtapiM._ObjectParseVCalCallback(ParseVCalCallback), ref obj);
                            if (_stopParsing) break;
                        }
                    }
                }
            }
        }
            /// <summary>
            /// Empties the results without touching any files.
            /// </summary>
            public void clearSearch()
            {
                Clear();
            }

            /// <summary>
            /// Removes the first entry whose path equals the given entry's path. A null path on the
            /// argument throws.
            /// </summary>
            internal void DeleteBackupNode(backupDetails b)
            {
               
         foreach (backupDetails obj in this)
         {
             // CompareTo does a culture-sensitive comparison, and a result of 0 means the paths
             // are equal.
             if (b._path.CompareTo(obj._path) == 0)
             {
                 Remove(obj);
                 // Leaving the loop right after Remove is required, because continuing a foreach
                 // over a changed collection throws InvalidOperationException.
                 break;
             }
             
         }

            }

    }
}
