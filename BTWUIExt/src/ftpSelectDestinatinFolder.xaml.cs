/*
 * Builds a tree of a remote device's folders for a wizard page, lets the user pick one and sends
 * the wizard's source files to it. Each mydeviceFolder node starts with one placeholder child so
 * the tree shows an expander. Expanding an item calls EnumSubFolders on its first child, which
 * clears the parent's children and asks g_btwConfig to enumerate the parent's ID. The result comes
 * back through the static onRefresh callback, which fills the parent's Childs and queues UIRefresh
 * to re-enable the controls disabled during the query. State is shared through the static g_*
 * fields, which the page constructor sets before any node is built; Finish sends to the selected
 * folder and the page returns Finished only when the send completion reports error 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.IO;
using System.Windows.Threading;
using wbtapiM;

namespace BTWUIExt
{
    /// <summary>
    /// Tree node for one device folder; its children are a single placeholder (ID 9999) until its
    /// folder is enumerated, after which _fEnumerated stops EnumSubFolders from querying it again.
    /// </summary>
    public class mydeviceFolder
    {
        private List<mydeviceFolder> _childs = new List<mydeviceFolder>();
        private int _ID = -1;
        /// <summary>
        /// Statics shared by every node and set by the page constructor: the name that marks the
        /// preselected folder, the device name each node shows, the node last marked selected, the
        /// page that receives refreshes and the config object used for logging and device calls;
        /// being static, they hold one page's state at a time.
        /// </summary>
        public static string g_selectedFolderName;
        public static string g_deviceName;
        public static mydeviceFolder g_selectedFolder;
        public static ftpSelectDestinatinFolder g_container;
        public static BTWConfig g_btwConfig;
        private bool _fEnumerated;
        private mydeviceFolder _parent;
        private string _Name;
        private string _Path;
        private bool _fChecked;

        /// <summary>
        /// Callback handed to GetFolderEnumeration; userData is the node passed by EnumSubFolders,
        /// the one whose folder was listed, and bdAddr is not used.
        /// </summary>
        public static void onRefresh(Int64 bdAddr, uint dwCurrentFolderID, ArrayList folderIDs, ArrayList folderNames, object userData)
        {
            g_btwConfig.ODS(false, "+mydeviceFolder.onRefresh");
            mydeviceFolder md = userData as mydeviceFolder;
            md.onRefreshInt(dwCurrentFolderID, folderIDs, folderNames);
            g_btwConfig.ODS(false, "-mydeviceFolder.onRefresh");
        }

        public void onRefreshInt(uint dwCurrentFolderID, ArrayList folderIDs, ArrayList folderNames)
        {
            g_btwConfig.ODS(false, "+mydeviceFolder.onRefreshInt");
            // The node takes the folder ID the device reports, so a root that started at -1 gets
            // the ID of the folder actually listed.
            _ID = (int)dwCurrentFolderID;

            // Entries are paired by index: folderIDs sets the count and folderNames must hold at
            // least as many items; a name that is not a string becomes null.
            for (int j = 0; j < folderIDs.Count; j++)
            {
                string displayName = folderNames[j] as string;
                int nFolderID = Convert.ToInt32(folderIDs[j]);
                mydeviceFolder folder = new mydeviceFolder(this, nFolderID, displayName);
                // Each new folder gets its own placeholder child so its expander shows before its
                // subfolders are known.
                folder._childs.Add(new mydeviceFolder(folder, 9999, ""));
                Childs.Add(folder);
            }

            // Set before the refresh is queued so a later expansion under this node does not query
            // the device again.
            _fEnumerated = true;
            // Reset the tree
            g_container.RefreshList();
            g_btwConfig.ODS(false, "-mydeviceFolder.onRefreshInt");
        }
        public mydeviceFolder(mydeviceFolder parent, int nFolderID, string displayName)
        {
            g_btwConfig.ODS(false, "+mydeviceFolder.mydeviceFolder");
            _ID = nFolderID;
            _Name = displayName;
            _parent = parent;
            // Any node whose name equals the wanted destination becomes the selected node; when
            // several names match, the last one built is left in g_selectedFolder.
            if (displayName == g_selectedFolderName)
            {
                // Save this you will need it later
                g_selectedFolder = this;
                this.IsSelectedNode = true;
            }
            g_btwConfig.ODS(false, "-mydeviceFolder.mydeviceFolder");
        }

        // We need this hack so that after enumerating subfolders we can add
        // a dummy node so that the expander shows up
        public void setupRootNode()
        {
            g_btwConfig.ODS(false, "+mydeviceFolder.setupRootNode");
            // The copy keeps the root's ID and name, so with the default destination (the device
            // name) it is built after the root and ends up as g_selectedFolder.
            mydeviceFolder folder = new mydeviceFolder(this, _ID, _Name);
            folder._childs.Add(new mydeviceFolder(folder, 9999, ""));
            _childs.Add(folder);
            g_btwConfig.ODS(false, "-mydeviceFolder.setupRootNode");
        }

        /// <summary>
        /// Called on the first child item of an expanded tree item, so it works on _parent, the
        /// node that was expanded. Returns true only when a query was started and onRefresh will
        /// follow; returns false when the parent was already enumerated or the query call did not
        /// succeed, and in that second case the parent's children have already been removed.
        /// </summary>
        public bool EnumSubFolders()
        {
            g_btwConfig.ODS(false, "+mydeviceFolder.EnumSubFolders");
            // _parent is used without a check, so this must be called on a node that has a parent,
            // never on the root.
            if (!_parent._fEnumerated)
            {
                object userData = _parent;

                // Flush out the prev childs
                while (_parent.Childs.Count > 0)
                {
                    // Removes the placeholder and any earlier children so the folders added by
                    // onRefreshInt are the only ones left.
                    _parent.Childs.RemoveAt(0);
                }
                // The parent is passed as userData so onRefresh knows which node to fill; a root
                // ID of -1 is cast to the uint 4294967295.
                if (BTW_CONFIG_RETCODE.BTW_CONFIG_SUCCESS == g_btwConfig.GetFolderEnumeration((uint)_parent.ID, new _onFTPRefresh(mydeviceFolder.onRefresh), userData))
                {
                    return true;
                }
            }
            g_btwConfig.ODS(false, "-mydeviceFolder.EnumSubFolders");
            return false;
        }

        public int ID { get { return _ID; } }
        public string Name { get { return _Name; } }

        private System.Drawing.Icon fileIcon
        {
            get
            {
                SHFILEINFO shinfo = new SHFILEINFO();
                string fileDir = System.Environment.ExpandEnvironmentVariables("%windir%");
                IntPtr retVal = IntPtr.Zero;

                retVal = Win32.SHGetFileInfo(fileDir, 0,
                 ref shinfo, (uint)Marshal.SizeOf(shinfo),
                 0x100);

                System.Drawing.Icon fileIcon = System.Drawing.Icon.FromHandle(shinfo.hIcon);

                return fileIcon;
            }
        }

        public string Path { get { return _Path; } }
        /// <summary>
        /// Always true, whatever state the tree item is in.
        /// </summary>
        public bool IsNodeExpanded { get { return true; } }
        public string deviceName { get { return g_deviceName; } }
        /// <summary>
        /// Setting true records this node in g_selectedFolder; setting false leaves
        /// g_selectedFolder unchanged.
        /// </summary>
        public bool IsSelectedNode
        {
            get { return _fChecked; }
            set
            {
                _fChecked = value;
                if (_fChecked == true)
                {
                    g_selectedFolder = this;
                }
            }
        }
        public List<mydeviceFolder> Childs { get { return _childs; } }
    }
    /// <summary>
    /// Wizard page that lets the user pick the destination folder on the device
    /// and sends the selected files there.
    /// </summary>
    public partial class ftpSelectDestinatinFolder : PageFunction<ftpWizardResult>
    {
        /// <summary>
        /// Root node with ID -1 named after the device; it is the DataContext of the device tree
        /// item.
        /// </summary>
        private mydeviceFolder _deviceFolder;
        private delegate void UIRefreshDelegate();
        private delegate void UICompletionDelegate();

        private ftpWizardData m_wizardData;
        /// <summary>
        /// Tree item whose expansion is being handled; UIRefresh refreshes it and then clears it.
        /// </summary>
        private TreeViewItem _curtvItem;
        /// <summary>
        /// Error code from the send completion, written by onFTPSendCompletion and read later in
        /// UICompletion on the UI thread.
        /// </summary>
        private long m_lCompletionError;



        public ftpSelectDestinatinFolder(ftpWizardData wizardData)
        {
            InitializeComponent();

            wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.ftpSelectDestinatinFolder");
            // The handler sits on the tree, so the routed Expanded event of every nested item
            // reaches onItemExpanding.
            NavigatorTree.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(onItemExpanding));
            // The statics must be set before the root is built, because the node constructor logs
            // through g_btwConfig and compares names with g_selectedFolderName.
            mydeviceFolder.g_btwConfig = wizardData._btwConfig;
            if (wizardData._destLocation == null)
            {
                // With no destination chosen earlier, the device name is used, which selects the
                // top-level node.
                wizardData._destLocation = wizardData._btwConfig.getDeviceName();
            }
            mydeviceFolder.g_selectedFolderName = wizardData._destLocation;
            mydeviceFolder.g_deviceName = wizardData._btwConfig.getDeviceName();
            mydeviceFolder.g_container = this;
            _deviceFolder = new mydeviceFolder(null, -1, wizardData._btwConfig.getDeviceName());
            _deviceFolder.setupRootNode();
            this.deviceTreeViewItem.DataContext = _deviceFolder;
            this.NavigatorTree.Items.Refresh();
            m_wizardData = wizardData;
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.ftpSelectDestinatinFolder");
        }

        /// <summary>
        /// Runs on the UI thread after enumeration. It refreshes the item that was expanded and
        /// re-enables the tree and the buttons that onItemExpanding disabled.
        /// </summary>
        public void UIRefresh()
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.UIRefresh");
            _curtvItem.Items.Refresh();
            // Cleared after use; the next expansion sets it again before any refresh can be
            // queued.
            _curtvItem = null;
            NavigatorTree.IsEnabled = true;
            finishButton.IsEnabled = true;
            cancelButton.IsEnabled = true;
            this.Cursor = Cursors.Arrow;
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.UIRefresh");
        }

        public void RefreshList()
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.RefreshList");
            // BeginInvoke only queues UIRefresh on the tree's dispatcher, so this returns at once
            // and can be called from the enumeration callback whatever thread it runs on.
            NavigatorTree.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
    new UIRefreshDelegate(UIRefresh));
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.RefreshList");
        }

        /// <summary>
        /// Item 0 is the placeholder or the first real folder; only a node not yet enumerated
        /// starts a device query. A folder with no subfolders has no item 0 (a double-click still
        /// expands it) and starts nothing.
        /// </summary>
        public void onItemExpanding(Object sender, RoutedEventArgs e)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.onItemExpanding");
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;
            _curtvItem = tvi;
            // A first item of another type, or no item at all, gives null and the expansion starts
            // nothing.
            mydeviceFolder folder = tvi.Items.Count > 0 ? tvi.Items[0] as mydeviceFolder : null;
            if (folder != null)
            {
                this.Cursor = Cursors.Wait;
                // Get all the folder for this folder item
                if (folder.EnumSubFolders())
                {
                    this.Cursor = Cursors.Wait;
                    // The tree, Finish and Cancel stay disabled while the query runs, so no other
                    // node starts a query and the page cannot return or send before UIRefresh runs.
                    NavigatorTree.IsEnabled = false;
                    finishButton.IsEnabled = false;
                    cancelButton.IsEnabled = false;
                }
                else
                {
                    // Nothing was queried, so no UIRefresh comes to restore the cursor.
                    this.Cursor = Cursors.Arrow;
                }

            }
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.onItemExpanding");
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.backButton_Click");
            this.NavigationService.GoBack();
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.backButton_Click");
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {

            // Only logs; the button has no other effect on this page.
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.nextButton_Click");
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.nextButton_Click");
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.cancelButton_Click");
            // Let's throw the cancel button.
            OnReturn(new ReturnEventArgs<ftpWizardResult>(ftpWizardResult.Canceled));
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.cancelButton_Click");
        }

        private void UICompletion()
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.UICompletion");
            // A nonzero error leaves the page open and returns no result.
            if (m_lCompletionError == 0)
            {
                OnReturn(new ReturnEventArgs<ftpWizardResult>(ftpWizardResult.Finished));
            }
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.UICompletion");
        }

        private void onFTPSendCompletion(long bdAddr, int lError, object userData)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.onFTPSendCompletion");
            // Kept in a field because the queued UICompletion takes no arguments.
            m_lCompletionError = lError;
            NavigatorTree.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
        new UICompletionDelegate(UICompletion));
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.onFTPSendCompletion");
        }

        private void finishButton_Click(object sender, RoutedEventArgs e)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.finishButton_Click");
            mydeviceFolder folder = NavigatorTree.SelectedItem as mydeviceFolder;
            // With no folder selected, -1 is sent, which as uint is 4294967295, the same value the
            // root node's ID gives.
            int nFolderID = -1;
            if (folder != null)
            {
                nFolderID = folder.ID;
            }
            // The source file list is copied into an ArrayList, the type SendFilesToDestination
            // takes.
            ArrayList files = new ArrayList();

            foreach (string s in m_wizardData._sourceFiles)
            {
                files.Add(s);
            }

            object userData = this;
            // The page does not return here; its result is decided when onFTPSendCompletion
            // reports back.
            m_wizardData._btwConfig.SendFilesToDestination((uint)nFolderID, files, new _onFTPSendCompletion(onFTPSendCompletion), userData);
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.finishButton_Click");
        }

        /// <summary>
        /// Passes a later wizard page's result up as this page's own result, so the caller of this
        /// page receives it.
        /// </summary>
        public void wizardPage_Return(Object sender, ReturnEventArgs<ftpWizardResult> e)
        {
            m_wizardData._btwConfig.ODS(false, "+ftpSelectDestinatinFolder.wizardPage_Return");
            OnReturn(e);
            m_wizardData._btwConfig.ODS(false, "-ftpSelectDestinatinFolder.wizardPage_Return");
        }
    }
}
