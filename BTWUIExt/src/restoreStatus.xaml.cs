/*
 * Shows restore progress in a window that another thread can drive through a shared
 * restoreProgressBlock. The caller fills m_rp with the object type and counts, then calls
 * SetProgressExt, which queues setProgress on the window's dispatcher. doneWithProgressDlgExt
 * queues the close the same way. Cancel sets m_fCancelled in the block, so code holding the same
 * block can see the request and stop.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics; // for debugging

namespace BTWUIExt
{
    /// <summary>
    /// Fields shared between the restoring code and the window. setProgress reads m_nObjType,
    /// m_nCurrent and m_nTotal, and onCancel writes m_fCancelled.
    /// </summary>
    public class restoreProgressBlock
    {
        public restoreStatus m_rs;
        public UInt32 m_nObjType;
        public bool m_fCancelled;
        public uint m_nCurrent;
        public uint m_nTotal;
    }

    public partial class restoreStatus : Window
    {
        public restoreProgressBlock m_rp;
        delegate void UpdateProgressDelegate();

        public restoreStatus()
        {
            InitializeComponent();
            restoreProgress.IsIndeterminate = false;
        }

	    public void doneWithProgressDlgExt()
	    {
            try
            {
                // BeginInvoke returns without waiting, so the window may still be open when this
                // method returns. Any exception raised while queuing is swallowed.
                restoreProgress.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateProgressDelegate(this.doneWithProgressDlg));
            }
            catch (Exception)
            {
            }
	    }
	
	    public void doneWithProgressDlg()
	    {
		    this.Close();
	    }


        public void SetProgressExt()
        {
            try
            {
                restoreProgress.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateProgressDelegate(this.setProgress));
            }
            catch (Exception)
            {
            }
        }

        public void setProgress()
        {
            // m_rp must be assigned before this runs, since every value shown comes from it.
            restoreProgress.Maximum = m_rp.m_nTotal;
            restoreProgress.Minimum = 0;
            restoreProgress.Value = m_rp.m_nCurrent;

            string dataType = null;

        	// An object type not listed here leaves dataType null, which concatenates as empty
        	// text.
        	switch (m_rp.m_nObjType)
            {
		        case wbtapiM.BTWConfig.BTW_CLASS_CONTACT:
                    dataType = App.GetString(App.BTWUIExtResourceIDS.stringContacts);
                    break;

		        case wbtapiM.BTWConfig.BTW_CLASS_EVENT:
                    dataType = App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
                    break;

		        case wbtapiM.BTWConfig.BTW_CLASS_NOTE:
                    dataType = App.GetString(App.BTWUIExtResourceIDS.stringNotes);
                    break;

		        case wbtapiM.BTWConfig.BTW_CLASS_EMAIL:
                    dataType = App.GetString(App.BTWUIExtResourceIDS.stringEmail);
                    break;
	  	    }
            // If the resource strings read "Restoring", "Contacts" and "of", then current 3 and
            // total 10 produce "Restoring Contacts 3 of 10".
            this.txtStatus.Text = App.GetString(App.BTWUIExtResourceIDS.stringRestoring);
            this.txtStatus.Text += " ";
            this.txtStatus.Text += dataType;
            this.txtStatus.Text += " ";
            this.txtStatus.Text += m_rp.m_nCurrent.ToString();
            this.txtStatus.Text += " " + App.GetString(App.BTWUIExtResourceIDS.stringOF) + " ";
            this.txtStatus.Text += m_rp.m_nTotal.ToString();
        }

        public void onCancel(object sender, RoutedEventArgs e)
        {
		    m_rp.m_fCancelled = true;
            btnCancel.IsEnabled = false;
		    this.Close();
	    }
    }
}
