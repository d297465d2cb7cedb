/*
 * Describes one backup set found on disk: its folder name, its folder path, an optional search
 * text, and the data types it holds. It also builds a display label from a folder name that ends
 * in a timestamp.
 */
using System;
using System.Collections.ObjectModel;

namespace BTWUIExt
{
    public class backupDetails
    {
        private String _backupName;
        public String _path;
        public String _searchCriteria;
        public ObservableCollection<backupType> _backupType;

        public backupDetails(String backupName)
        {
            _backupName = backupName;
            _backupType = new ObservableCollection<backupType>();
        }

        public String BackupDateName
        {
            get
            {
                // The last 13 characters are read as yyyyMMdd, one skipped character at index 8,
                // then HHmm. A name shorter than 13 characters throws, as do non-digit fields or
                // an impossible date.
                String strDate = _backupName.Substring(_backupName.Length - 13);
                String yearInString = strDate.Substring(0,4);
                Int16 yearInInt = Int16.Parse(yearInString);

                String monthInString = strDate.Substring(4, 2);
                Int16 monthInInt = Int16.Parse(monthInString);

                String dayInString = strDate.Substring(6, 2);
                Int16 dayInInt = Int16.Parse(dayInString);

                String hourInString = strDate.Substring(9, 2);
                Int16 hourInInt = Int16.Parse(hourInString);

                String minutesInString = strDate.Substring(11, 2);
                Int16 minutesInInt = Int16.Parse(minutesInString);

                DateTime dateTimeDate = new DateTime(yearInInt, monthInInt, dayInInt, hourInInt, minutesInInt, 0);
                
                // Cuts 14 characters: the timestamp plus the one separator before it. So
                // Work_yyyyMMdd_HHmm becomes Work followed by the date in parentheses, formatted
                // by the current culture.
                return _backupName.Substring(0, _backupName.Length - 14) + " (" + dateTimeDate + ")";
            }
        }

        public ObservableCollection<backupType> BackupType
        {
            get
            {
                return _backupType;
            }
        }
    }
}
