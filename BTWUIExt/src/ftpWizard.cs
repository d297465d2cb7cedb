/*
 * Hosts a wizard in a navigation window that opens on an ftpWizardLauncher page and turns that
 * page's WizardReturn event into the window's DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;

namespace BTWUIExt
{
    /// <summary>
    /// FtpWizard
    /// </summary>
    public class ftpWizard : BTWUIExt.NavigationWindow
    {
        ftpWizardData wizardData;

        public ftpWizard(wbtapiM.BTWConfig btwConfig)
        {
            InitializeComponent();
            btwConfig.ODS(false, "+ftpWizard.ftpWizard");
            ftpWizardLauncher wizardLauncher = new ftpWizardLauncher();
            wizardLauncher.setBTWConfig(btwConfig);
            wizardLauncher.WizardReturn += new ftpWizardReturnEventHandler(wizardLauncher_WizardReturn);
            this.Navigate(wizardLauncher);
            btwConfig.ODS(false, "-ftpWizard.ftpWizard");
        }

        /// <summary>
        /// DialogResult is set only while it is still unset, so the first return wins. Finished
        /// maps to true and any other result to false. For a window opened with ShowDialog,
        /// assigning DialogResult also closes it.
        /// </summary>
        void wizardLauncher_WizardReturn(object sender, ftpWizardReturnEventArgs e)
        {
            this.wizardData = e.Data as ftpWizardData;
            this.wizardData._btwConfig.ODS(false, "+ftpwizard.wizardLauncher_WizardReturn");
            if (!this.DialogResult.HasValue)
            {
                this.DialogResult = (e.Result == ftpWizardResult.Finished);
            }
            this.wizardData._btwConfig.ODS(false, "-ftpwizard.wizardLauncher_WizardReturn");
        }
    }
}
