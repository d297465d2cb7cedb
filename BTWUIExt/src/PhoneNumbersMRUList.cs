/*
 * Keeps a most-recently-used list of dialed phone numbers in memory and mirrors it to numbered
 * string values under a per-user registry key. The constructor loads the stored values.
 * AddItemtoList moves or inserts a number at index 0. SaveList writes back only the first ten
 * entries, so the newest number always lands in value "0".
 */
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows.Interop;

namespace BTWUIExt
{
    internal class PhoneNumbersMRUList : Collection<string>
    {
        /// <summary>
        /// Opened under HKEY_CURRENT_USER by both ReadList and SaveList; the values beneath it are
        /// named "0" to "9".
        /// </summary>
        private string strSubKey = "Software\\Talvalio\\BTConfig\\General\\LastNumbersDialed";

        public PhoneNumbersMRUList()
        {
            ReadList();
        }

        public void ReadList()
        {
            // An empty machine name opens the local computer's hive rather than a remote one.
            RegistryKey HKCU = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
            RegistryKey regBtw = HKCU.OpenSubKey(strSubKey);
            if (regBtw != null)
            {
                for (int i = 0; i < 10; i++)
                {
                    // Values that are absent or not strings are skipped without leaving a gap, so
                    // stored values "0" and "2" become items 0 and 1.
                    string s = regBtw.GetValue(i.ToString()) as string;
                    if (s != null)
                    {
                        Add(s);
                    }
                }
                regBtw.Close();
            }
            HKCU.Close();
        }

        public void SaveList()
        {
            RegistryKey HKCU = RegistryKey.OpenRemoteBaseKey(RegistryHive.CurrentUser, "");
            RegistryKey regBtw = null;
            try
            {
                regBtw = HKCU.CreateSubKey(strSubKey);
            }
            catch (Exception)
            {
            }
            if (regBtw != null)
            {
                int cnt = (Count < 10) ? Count : 10;

                for (int i = 0; i < cnt; i++)
                {
                    regBtw.SetValue(i.ToString(), this[i], RegistryValueKind.String);
                }
                regBtw.Close();
            }
            HKCU.Close();
        }

        /// <summary>
        /// A number already in the list is removed before it is reinserted, so it appears once. The
        /// string comparison is exact, so "555 1234" and "5551234" count as different numbers.
        /// </summary>
        public void AddItemtoList(string strPhoneNum)
        {
            //search for the item first
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == strPhoneNum)
                {
                    RemoveAt(i);
                    break;
                }
            }

            // insert the item to the top
            Insert(0, strPhoneNum);
        }
    }
}
