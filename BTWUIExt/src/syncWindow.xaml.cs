/*
 * Lets the user choose an Outlook folder that holds one kind of item. syncWindow picks the message
 * class for the requested folderType and builds a myolFolder tree from the first top-level folder
 * of the MAPI namespace. It binds that tree to NavigatorTree, and nodes whose display name equals
 * the requested folder start checked. The tree and the window talk through the static
 * myolFolder.g_selectedFolder, which the constructor resets and any checked node overwrites. After
 * the window closes, the caller reads _selectedFolder, _selectedFolderPath and _cancelled.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Text;
using Microsoft.Office.Interop.Outlook;
using System.Diagnostics; // for debugging
using System.Windows.Controls;
using System.Timers;

namespace BTWUIExt
{
    public class myolFolder
    {
        /// <summary>
        /// Child nodes, filled only in the constructor and exposed through Childs for binding.
        /// </summary>
        System.Collections.Generic.List<myolFolder> _childs = new System.Collections.Generic.List<myolFolder>();
        Microsoft.Office.Interop.Outlook.Folder _f;
        string _messageClass;
        bool _fChecked;
        /// <summary>
        /// Shared by every tree and window. Each syncWindow clears it before building its tree;
        /// it then holds the last node that matched by name or got checked.
        /// </summary>
        public static myolFolder g_selectedFolder;

        /// <summary>
        /// Builds the whole subtree at once, recursing into each child folder whose
        /// DefaultMessageClass equals sMessageClass. A child of another class is dropped with
        /// everything below it, so a matching folder inside a non-matching one never appears. A
        /// null rootFolder marks the top node: the first folder in the namespace's Folders becomes
        /// the root for enumeration, while _f stays null. Nodes are visited parent before children,
        /// so when several folders share the selected name, each is checked but the last one
        /// reached stays in g_selectedFolder.
        /// </summary>
        public myolFolder(Microsoft.Office.Interop.Outlook.Folder rootFolder, string sMessageClass, string selectedFolder)
        {
            _messageClass = sMessageClass;
            _f = rootFolder; //save the current access parent
            Microsoft.Office.Interop.Outlook.Folders childFolders;

            Microsoft.Office.Interop.Outlook.Application app = new Microsoft.Office.Interop.Outlook.Application();

            if (rootFolder == null) //get the root folder if it is the most top level
            {
                Microsoft.Office.Interop.Outlook.NameSpace ns = app.GetNamespace("MAPI");
                childFolders = ns.Folders;
                rootFolder = (Microsoft.Office.Interop.Outlook.Folder)childFolders.GetFirst();
                childFolders = rootFolder.Folders;
            }
            else
            {
                childFolders = rootFolder.Folders;
            }

            // Matches by display name only, not by path.
            if (rootFolder.Name == selectedFolder)
            {
                _fChecked = true;
                g_selectedFolder = this;
            }

            if (childFolders.Count > 0)
            {
                foreach (Microsoft.Office.Interop.Outlook.Folder eachFolder in childFolders)
                {
                    if (eachFolder.DefaultMessageClass == sMessageClass)
                    {
                        myolFolder newdata = new myolFolder(eachFolder, sMessageClass, selectedFolder);
                        // The console lines are trace output only; a null _f marks the top node,
                        // printed as "*".
                        if (_f != null)
                        {
                            System.Console.WriteLine(_f.Name + "/" + eachFolder.Name + " " + eachFolder.DefaultMessageClass.ToString());
                            System.Console.WriteLine("FolderPath=" + eachFolder.FolderPath);
                            System.Console.WriteLine("Full FolderPath=" + eachFolder.FullFolderPath);
                        }
                        else
                        {
                            System.Console.WriteLine("*/" + eachFolder.Name + " " + eachFolder.DefaultMessageClass.ToString());
                            System.Console.WriteLine("FolderPath=" + eachFolder.FolderPath);
                            System.Console.WriteLine("Full FolderPath=" + eachFolder.FullFolderPath);
                        }
                        _childs.Add(newdata);
                    }
                }
            }
        }

        public string Name
        {
            get { return _f.Name; }
        }

        public string Path
        {
            get {return _f.FolderPath; }
        }

        /// <summary>
        /// Returns true for every node, so each bound node reports itself expanded.
        /// </summary>
        public bool IsNodeExpanded
        {
            get { return true; }
        }

        /// <summary>
        /// Checking a node makes it the global selection; clearing the check leaves
        /// g_selectedFolder unchanged.
        /// </summary>
        public bool IsNodeChecked
        {
            get { return _fChecked; }
            set {
                _fChecked = value;
                if (_fChecked) g_selectedFolder = this;
            }
        }
        public List<myolFolder> Childs
        {
            get { return _childs; }
        }
    }


    public partial class syncWindow : Window
    {
        /// <summary>
        /// Looks up Outlook's default folder for the type and returns its display name, or "" for a
        /// folderType with no case here. olNote maps to the Inbox and olStickyNote to the Notes
        /// folder.
        /// </summary>
        private string GetOutlookDefaultFolder(folderType flType)
        {
            Microsoft.Office.Interop.Outlook.Application app = new Microsoft.Office.Interop.Outlook.Application();

            Microsoft.Office.Interop.Outlook.NameSpace nameSpace = app.GetNamespace("MAPI");
            Microsoft.Office.Interop.Outlook.MAPIFolder folder = null;
            switch (flType)
            {
                case folderType.olNote:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
                    break;
                case folderType.olCalendar:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
                    break;
                case folderType.olContact:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
                    break;
                case folderType.olTasks:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderTasks);
                    break;
                case folderType.olJournal:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderJournal);
                    break;
                case folderType.olStickyNote:
                    folder = nameSpace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderNotes);
                    break;
            }
            if (folder != null)
                return folder.Name;
            return "";
        }

        /// <summary>
        /// Message classes indexed by (int)flType, so that value must lie between 0 and 5 or the
        /// lookup throws. For example, index 2 gives "IPM.Contact".
        /// </summary>
        private string[] _folderType = { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote" };
        myolFolder _olFolder;
        /// <summary>
        /// Read by the caller after the window closes. _selectedFolder holds the requested or
        /// default folder name, replaced by the selected node's name on OK. _selectedFolderPath
        /// stays "" unless a node is selected when OK is pressed.
        /// </summary>
        public string _selectedFolder = "";
        public string _selectedFolderPath = "";

        public syncWindow(folderType flType, string selectedFolder)
        {
            App.m_btwConfig.ODS(false, "+syncWindow.syncWindow");
            this.InitializeComponent();
            _selectedFolder = selectedFolder;
            // A null or empty name falls back to Outlook's default folder for the type. That
            // lookup can itself return "", which then matches no node.
            if (_selectedFolder == null || _selectedFolder.Length == 0)
            {
                _selectedFolder = GetOutlookDefaultFolder(flType);
            }
            // The whole folder tree is enumerated here, before the window is shown. A selection
            // left by an earlier window is dropped first.
            myolFolder.g_selectedFolder = null;
            _olFolder = new myolFolder(null, _folderType[(int)flType], _selectedFolder);
            NavigatorTree.DataContext = _olFolder;
            UICustomizeForDeviceType();

            App.m_btwConfig.ODS(false, "-syncWindow.syncWindow");
        }

        /// <summary>
        /// True only when the Cancel handler ran. Closing the window from its frame leaves it false
        /// and the outputs unchanged.
        /// </summary>
        public bool _cancelled = false;

        public void onOK(object sender, RoutedEventArgs e)
        {
            App.m_btwConfig.ODS(false, "+syncWindow.onOK");
            // Outputs take the selected node, also when it is the folder the caller passed, so its
            // path is returned too. With no node selected they stay as they were.
            if (myolFolder.g_selectedFolder != null)
            {
                _selectedFolder = myolFolder.g_selectedFolder.Name;
                _selectedFolderPath = myolFolder.g_selectedFolder.Path;
            }
            this.Close();
            App.m_btwConfig.ODS(false, "-syncWindow.onOK");
        }

        public void onCancel(object sender, RoutedEventArgs e)
        {
            App.m_btwConfig.ODS(false, "+syncWindow.onCancel");
            _cancelled = true;
            this.Close();
            App.m_btwConfig.ODS(false, "-syncWindow.onCancel");
        }

        /// <summary>
        /// Sets the window icon and caption text by device type; a type without a case leaves both
        /// unchanged. The site-of-origin pack URIs resolve against the application's site of origin
        /// rather than its assembly resources, so the bitmaps must exist in a Resources folder
        /// there. handsFree reuses the stereo icon.
        /// </summary>
        private void UICustomizeForDeviceType()
        {
            App.m_btwConfig.ODS(false, "+syncWindow.UICustomizeForDeviceType");
            Uri iconUri = null;

            switch (App.m_btwConfig.GetDeviceType())
            {
                case wbtapiM.BTW_DEVICE_TYPE.phoneGW:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPhonesyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.palmPDA:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAsyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.desktop:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputersyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.modem:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/modem_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringModemsyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.unknown:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/unknown_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevicesyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.universalHst:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/universal_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUniversalHstsyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.stereoHstCar:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringStereoHstsyncWindowCaption);
                    break;
                case wbtapiM.BTW_DEVICE_TYPE.handsFree:
                    iconUri = new Uri("pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
                    this.txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringHandsFreesyncWindowCaption);
                    break;
            }
            if (iconUri != null)
                this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri);

            App.m_btwConfig.ODS(false, "-syncWindow.UICustomizeForDeviceType");
        }
    }
}
