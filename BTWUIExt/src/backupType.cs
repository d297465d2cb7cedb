/*
 * Represents one kind of backed-up data within a set, with the folder holding its files and the
 * search text that found it. It supplies a localized label and an icon for display. The icon
 * getter extracts an icon from an executable under the Program Files folder into a bitmap in a
 * Resources folder beside this assembly. It then loads that bitmap as a WPF image through a
 * site-of-origin pack URI.
 */
using System;
using System.Text;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.IO;
using wbtapiM;



namespace BTWUIExt
{
    public class backupType
    {
        /// <summary>
        /// typeUnknown is also the value searchList resets to after recording a match.
        /// </summary>
        public enum typeName {typeUnknown = 0, typeContact = 1, typeEmail = 2, typeCalendar = 3, typeNote = 4, typeSearchResults = 5}

        

        public typeName _typename;
        public String _path;
        public String _searchCriteria;
        


        public backupType(backupType.typeName typename)
        {
            _typename = typename;
        }

        public String TypeName
        {
            get
            {
                // typeUnknown falls through the switch and yields an empty string. Only
                // typeSearchResults uses fixed text instead of a resource string.
                String strTypeName = "";

                switch (_typename)
                {
                    case typeName.typeContact:
                       
                        strTypeName = App.GetString(App.BTWUIExtResourceIDS.stringContacts);
                        break;

                    case typeName.typeCalendar:
                        strTypeName = App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
                        break;

                    case typeName.typeEmail:                       
                        strTypeName = App.GetString(App.BTWUIExtResourceIDS.stringEmail);
                        break;

                    case typeName.typeNote:
                        strTypeName = App.GetString(App.BTWUIExtResourceIDS.stringNotes);
                        break;

                    case typeName.typeSearchResults:
                        strTypeName = "Search Results";
                        break;
                }

                return strTypeName;
            }
        }

        public BitmapImage backupTypeImage
        {
            get
            {
                // Stays null for typeUnknown and typeSearchResults, which have no branch below.
                BitmapImage bmpImage = null;
                // A new wbtOSUtils is created and the icon file is rewritten on every read of this
                // property.
                wbtOSUtils OSUtils = new wbtOSUtils();

                String strProgramFilesDir = Environment.GetEnvironmentVariable("programfiles");
                
                String strAddressBookExe = strProgramFilesDir + "\\Windows Mail\\wab.exe";

                String strAssemPath = Assembly.GetExecutingAssembly().Location;
                String strAssemDir = Path.GetDirectoryName(strAssemPath);
                //Create Icon for all
                if (_typename == typeName.typeContact)
                {
                    // The icon is written next to the executing assembly but read back relative to
                    // the application's site of origin. The image shows the extracted file only
                    // when those two folders are the same.
                    OSUtils.ExtractIconToBitmap(1, strAddressBookExe, strAssemDir + "\\Resources\\contacts.bmp");
                    BitmapImage bmp = new BitmapImage();
                    // UriSource must be set between BeginInit and EndInit; EndInit is what starts
                    // loading the image.
                    bmp.BeginInit();
                    bmp.UriSource = new Uri("pack://siteoforigin:,,,/Resources/contacts.bmp", System.UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                    bmpImage = bmp;
                }
                String strCalendarExe = strProgramFilesDir + "\\Windows Calendar\\wincal.exe";
                if (_typename == typeName.typeCalendar)
                {
                    OSUtils.ExtractIconToBitmap(100, strCalendarExe, strAssemDir + "\\Resources\\calendar.bmp");
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.UriSource = new Uri("pack://siteoforigin:,,,/Resources/calendar.bmp", System.UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                    bmpImage = bmp;
                }

                if (_typename == typeName.typeEmail)
                {
                    String strMailExe = strProgramFilesDir + "\\Windows Mail\\winmail.exe";
                    OSUtils.ExtractIconToBitmap(2, strMailExe, strAssemDir + "\\Resources\\email.bmp");
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.UriSource = new Uri("pack://siteoforigin:,,,/Resources/email.bmp", System.UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                    bmpImage = bmp;
                }
                if (_typename == typeName.typeNote)
                {
                    // Notes reuse the calendar executable path built above, with a different icon
                    // index.
                    OSUtils.ExtractIconToBitmap(117, strCalendarExe, strAssemDir + "\\Resources\\notes.bmp");
                    BitmapImage bmp = new BitmapImage();
                    bmp.BeginInit();
                    bmp.UriSource = new Uri("pack://siteoforigin:,,,/Resources/notes.bmp", System.UriKind.RelativeOrAbsolute);
                    bmp.EndInit();
                    bmpImage = bmp;
                }
                return bmpImage;
            }
        }
    }
}
