/*
 * Shows a progress window for a synchronization whose state lives in a shared syncProgressBlock.
 * Code holding the window fills m_sp and calls SetProgressExt or doneWithProgressDlgExt, which
 * queue setProgress or Close on the window's dispatcher so they can be called from another thread.
 * The Cancel button only sets m_fCancelled in the block, disables itself and closes the window.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Win32;

namespace BTWUIExt
{
    /// <summary>
    /// Progress state shared between the window and the code that reports it; m_nDataType is
    /// matched against the BTW_CLASS_* codes and m_nCurrent is shown out of m_nTotal.
    /// </summary>
    public class syncProgressBlock
    {
        public syncStatus m_ss;
        public uint m_nDataType;
        public uint m_nCurrent;
        public uint m_nTotal;
        public bool m_fCancelled;
    }
    /// <summary>
    /// Interaction logic for syncStatus.xaml
    /// </summary>
    public partial class syncStatus : Window
    {
        /// <summary>
        /// Must be assigned before setProgress or onCancel runs, as both read it without a null
        /// check.
        /// </summary>
        public syncProgressBlock m_sp;

        public syncStatus()
        {
            InitializeComponent();
            syncProgress.IsIndeterminate = false;
        }

        private delegate void UpdateProgressDelegate();

        public void doneWithProgressDlgExt()
        {
            syncProgress.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
new UpdateProgressDelegate(doneWithProgressDlg));
        }
        public void doneWithProgressDlg()
        {
            this.Close();
        }
        public void SetProgressExt()
        {
            syncProgress.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
new UpdateProgressDelegate(setProgress));
        }

        public void setProgress()
        {
            // The range is set before Value so the value is placed against the new total; with
            // m_nCurrent 3 and m_nTotal 10 the bar shows 30%.
            syncProgress.Maximum = m_sp.m_nTotal;
            syncProgress.Minimum = 0;
            syncProgress.Value = m_sp.m_nCurrent;
            string sobjType = null;
            // Only the four BTW_CLASS_* codes have a label; any other code leaves sobjType null,
            // and the text then shows two spaces with no type name.
            switch (m_sp.m_nDataType)
            {
                case wbtapiM.BTWConfig.BTW_CLASS_CONTACT:
                    sobjType = App.GetString(App.BTWUIExtResourceIDS.stringContacts);
                    break;
                case wbtapiM.BTWConfig.BTW_CLASS_EVENT:
                    sobjType = App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
                    break;
                case wbtapiM.BTWConfig.BTW_CLASS_NOTE:
                    sobjType = App.GetString(App.BTWUIExtResourceIDS.stringNotes);
                    break;
                case wbtapiM.BTWConfig.BTW_CLASS_EMAIL:
                    sobjType = App.GetString(App.BTWUIExtResourceIDS.stringEmail);
                    break;
            }
            // The text joins the Synchronizing string, the type label, the current count, the OF
            // string and the total, each separated by a space, such as the counts 3 and 10.
            txtStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringSynchronizing);
            txtStatus.Text += " ";
            txtStatus.Text += sobjType;
            txtStatus.Text += " ";
            txtStatus.Text += m_sp.m_nCurrent.ToString();
            txtStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
            txtStatus.Text += m_sp.m_nTotal.ToString();
        }

        public void onCancel(Object sender, RoutedEventArgs e)
        {
            // The window never reads this flag itself; it is left for whoever holds m_sp to check.
            m_sp.m_fCancelled = true;
            btnCancel.IsEnabled = false;
            this.Close();
        }
    }
}
