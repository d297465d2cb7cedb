/*
 * Holds contact and calendar entries read from backup files, plus the two lists that load them.
 * GetContacts and GetCalendarItems walk every file in a folder and pass each file to the static
 * m_btwConfig parser, using the list itself as callback state. The static ParseCallback casts that
 * state back and calls ParseCallbackInt, which filters by search text. It then adds a detail
 * object tagged with the file being parsed. Because the lists are observable, each Add raises a
 * collection-change notification.
 */
using System;
using System.Collections.ObjectModel;
using wbtapiM;
using System.IO;

namespace BTWUIExt
{
    /// <summary>
    /// A snapshot of one contact's fields plus the file it was read from. The public fields stay
    /// writable, but only the restore flag has a property setter.
    /// </summary>
    public class contactDetail
    {
        public String _title;
        public String _lastName;
        public String _firstName;
        public String _suffix;
        public String _jobTitle;
        public String _company;
        public String _businessPhone;
        public String _homePhone;
        public String _businessFax;
        public String _businessAddress;
        public String _homeAddress;
        public String _emailID;
        public String _note;
        public String _mobile;
        /// <summary>
        /// Not set by the constructor, so a new contact starts unselected through the field's
        /// default of false.
        /// </summary>
        public Boolean _isSelectedforRestore;
        public String _strFileName;


        //constructor
        public contactDetail(String title, String lastName, String firstName, String suffix, String jobTitle, String company, String businessPhone, String homePhone, 
                    String businessFax, String businessAddress, String homeAddress, String emailID, String note, String mobile, String strFileName)
        {
            _title = title;
            _lastName = lastName;
            _firstName = firstName;
            _suffix = suffix;
            _jobTitle = jobTitle;
            _company = company;
            _businessPhone = businessPhone;
            _homePhone = homePhone;
            _businessFax = businessFax;
            _businessAddress = businessAddress;
            _homeAddress = homeAddress;
            _emailID = emailID;
            _note = note;
            _mobile = mobile;
            _strFileName = strFileName;
        }

        /// <summary>
        /// Falls back in this order: name, then e-mail, then home phone, then business phone, else
        /// an empty string. A null field throws at Trim.
        /// </summary>
        public String FullName
        {
            get
            {
                if (_lastName.Trim().Length != 0 ||
                        _firstName.Trim().Length != 0)
                {
                    // Last name L and first name F give "L F " with a trailing space. A blank last
                    // name with first name F gives " F ".
                    return _lastName + " " + _firstName + " ";
                }
                else if (_emailID.Trim().Length != 0)
                    return _emailID;
                else if (_homePhone.Trim().Length != 0)
                    return _homePhone;
                else if (_businessPhone.Trim().Length != 0)
                    return _businessPhone;
                return "";
            }
        }

        public String Title
        { get
        {
            return _title;
        }
        }

        public String LastName
        {
            get
            {
                return _lastName;
            }
        }

        public String FirstName
        {
            get
            {
                return _firstName;
            }
        }

        public String Suffix
        {
            get
            {
                return _suffix;
            }
        }

        

        public String JobTitle
        {
            get
            {
                return _jobTitle;
            }
        }

        public String Company
        {
            get
            {
                return _company;
            }
        }

        public String BusinessPhone
        {
            get
            {
                return _businessPhone;
            }
        }

        public String HomePhone
        {
            get
            {
                return _homePhone;
        }
        }

        public String BusinessFax
        {
            get
            {
                return _businessFax;
            }
        }

        public String BusinessAddress
        {
            get
            {
                return _businessAddress;
            }
        }

        public String HomeAddress
        {
            get
            {
                return _homeAddress;
            }
        }

        public String EmailID
        {
            get
            {
                return _emailID;
            }
        }

        public String Note
        {
            get
            {
                return _note;
            }
        }

        public String MobilePhone
        {
            get
            {
                return _mobile;
            }
        }

        public Boolean isSelectedForRestore
        {
            get
            {
                return _isSelectedforRestore;
            }
            set
            {
                _isSelectedforRestore = value;
            }
        }
    }


    /// <summary>
    /// A snapshot of one calendar entry, with its raw numeric type, the file it was read from and a
    /// restore flag.
    /// </summary>
    public class calendarDetail
    {
        public UInt32 _eventType;
        public String _Summary;
        public String _Description;
        public String _StartDate;
        public String _EndDate;
        public String _fileName;
        public Boolean _isSelectedforRestore;



        public calendarDetail(UInt32 eventType, String summary, String description, String startDate, String endDate, String fileName)
        {
            _eventType = eventType;
            _Summary = summary;
            _Description = description;
            _StartDate = startDate;
            _EndDate = endDate;
            _fileName = fileName;
            _isSelectedforRestore = false;
        }

        /// <summary>
        /// Only types 1 and 2 map to resource strings; every other value shows as an empty string.
        /// </summary>
        public String EventType
        {
            get
            {
                if (_eventType == 1)
                {
                    return App.GetString(App.BTWUIExtResourceIDS.stringAppointment);
                }
                else if (_eventType == 2)
                {
                    return App.GetString(App.BTWUIExtResourceIDS.stringTODO);
                }
                else
                    return "";
            }
        }

        public String Summary
        {
            get
            {
                return _Summary;
            }
        }


        public String Description
        {
            get
            {
                return _Description;
            }
        }

        public String StartDate
        {
            get
            {
                return _StartDate;
            }
        }

        public String EndDate
        {
            get
            {
                return _EndDate;
            }
        }

        public Boolean isSelectedForRestore
        {
            get
            {
                return _isSelectedforRestore;
            }

            set
            {
                _isSelectedforRestore = value;
            }
        }

    }

    /// <summary>
    /// Loads calendar entries from every file in one folder, keeping only those that match an
    /// optional search text.
    /// </summary>
    public class calendarList : ObservableCollection<calendarDetail>
    {
        public calendarList()
        {
        }

        /// <summary>
        /// Shared by all instances; it must be assigned before GetCalendarItems is called.
        /// </summary>
        public static BTWConfig m_btwConfig;
        /// <summary>
        /// Set just before each ParseVCAL call, so entries reported during that call are tagged
        /// with that file.
        /// </summary>
        String m_strCurrentFileName;
        
        /// <summary>
        /// Null means no filtering. Callers must pass the text already lowercased, since field
        /// values are lowercased before the Contains test.
        /// </summary>
        String m_strSearchPattern;

   
        /// <summary>
        /// The state object is the list passed by reference from GetCalendarItems. Casting it back
        /// lets a static delegate reach that instance's fields.
        /// </summary>
        public static void ParseCallback(Int64 bda, BTWVCalObject obj, Object o)
        {
            calendarList calendarlist = (calendarList)o;
            calendarlist.ParseCallbackInt(obj);
        }

       void ParseCallbackInt(BTWVCalObject o)
        {
            bool bSelect = false;

            // An empty pattern selects every entry, because Contains with an empty string is
            // always true.
            if (m_strSearchPattern != null)
            {
                // Matches on end date, description, summary or start date; the date strings are
                // compared as text.
                if (o.GetEndDate().ToLower().Contains(m_strSearchPattern) ||
                    o.GetEventDescription().ToLower().Contains(m_strSearchPattern) ||
                    o.GetEventSummary().ToLower().Contains(m_strSearchPattern) ||
                    o.GetStartDate().ToLower().Contains(m_strSearchPattern))
                    bSelect = true;
            }
            else
                bSelect = true;

            if (bSelect)
            {
                calendarDetail calendarDetail = new calendarDetail(o.GetCalObjectType(), o.GetEventSummary(), o.GetEventDescription(),
                                                                    o.GetStartDate(), o.GetEndDate(), m_strCurrentFileName);
                Add(calendarDetail);
            }
        }

        public void GetCalendarItems(String strPath, String strSearchPattern)
        {
            m_strSearchPattern = strSearchPattern;
            // The pattern is stored first and the list cleared, so each call replaces earlier
            // results.
            Clear();

            DirectoryInfo di = new DirectoryInfo(strPath);

            //Iterate through all the files
            foreach (FileInfo fiFiles in di.GetFiles())
            {
                // The list is passed as boxed callback state so ParseCallback can route entries
                // back to this instance.
                Object obj = this;
                m_strCurrentFileName = fiFiles.FullName;
                m_btwConfig.ParseVCAL(fiFiles.FullName, new wbtapiM._ObjectParseVCalCallback(ParseCallback), ref obj);
            }

        }
    }

    /// <summary>
    /// Loads contacts from every file in one folder, with the same optional filtering and file
    /// tagging as calendarList.
    /// </summary>
    public class contactList : ObservableCollection<contactDetail>
    {
        /// <summary>
        /// Shared by all instances; it must be assigned before GetContacts is called.
        /// </summary>
        public static BTWConfig m_btwConfig;
        String m_strCurrentFileName;
        String m_strSearchPattern;

        public contactList()
            {
            }

            /// <summary>
            /// Casts the callback state back to the list that GetContacts passed, then handles the
            /// parsed object on that instance.
            /// </summary>
            public static void ParseCallback(Int64 bda, BTWPIMObject obj, Object o)
            {
                contactList conlist = (contactList)o;
                conlist.ParseCallbackInt(obj);
            }

            public void ParseCallbackInt(BTWPIMObject o)
            {
                bool bSelect = false;
                // Null selects all contacts. Otherwise any of the fourteen lowercased fields
                // containing the pattern selects the contact, and the pattern must already be
                // lowercase to match.
                if (m_strSearchPattern != null)
                {
                    if (o.GetTitle().ToLower().Contains(m_strSearchPattern) ||
                    o.GetLastName().ToLower().Contains(m_strSearchPattern) ||
                    o.GetFirstName().ToLower().Contains(m_strSearchPattern) ||
                    o.GetSuffix().ToLower().Contains(m_strSearchPattern) ||
                    o.GetJobTitle().ToLower().Contains(m_strSearchPattern) ||
                    o.GetCompany().ToLower().Contains(m_strSearchPattern) ||
                    o.GetBusinessPhone().ToLower().Contains(m_strSearchPattern) ||
                    o.GetHomePhone().ToLower().Contains(m_strSearchPattern) ||
                    o.GetBusinessFax().ToLower().Contains(m_strSearchPattern) ||
                    o.GetBusinessAddress().ToLower().Contains(m_strSearchPattern) ||
                    o.GetHomeAddress().ToLower().Contains(m_strSearchPattern) ||
                    o.GetEmail().ToLower().Contains(m_strSearchPattern) ||
                    o.GetNote().ToLower().Contains(m_strSearchPattern) ||
                    o.GetMobilePhone().ToLower().Contains(m_strSearchPattern))
                        bSelect = true;
                }
                else
                    bSelect = true;
                
                if (bSelect)
                {
                    // The file name comes from m_strCurrentFileName, which GetContacts sets before
                    // parsing each file.
                    contactDetail contactDetail = new contactDetail(o.GetTitle(), o.GetLastName(), o.GetFirstName(), o.GetSuffix(), o.GetJobTitle(), o.GetCompany(), o.GetBusinessPhone(), o.GetHomePhone(),
                                                                    o.GetBusinessFax(), o.GetBusinessAddress(), o.GetHomeAddress(), o.GetEmail(), o.GetNote(), o.GetMobilePhone(), m_strCurrentFileName);
                    Add(contactDetail);
                }
            }

            public void GetContacts(String strPath, String searchPattern)
            {
                m_strSearchPattern = searchPattern;
                // Clearing after storing the pattern makes each call replace the previous results.
                Clear();
                
                DirectoryInfo di = new DirectoryInfo(strPath);

                //Iterate through all the files
                foreach (FileInfo fiFiles in di.GetFiles())
                {
                    // Each file is parsed in turn with this list as boxed state, so callbacks add
                    // straight into it.
                    Object obj = this;
                    m_strCurrentFileName = fiFiles.FullName;
                    m_btwConfig.ParseVCard(fiFiles.FullName, new wbtapiM._ObjectParseCallback(ParseCallback), ref obj);
                }
            }
        }
    }
