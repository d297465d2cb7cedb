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
    /// Base window that loads its markup from ftpwizard.xaml. _contentLoaded makes
    /// InitializeComponent load it at most once.
    /// </summary>
    public class NavigationWindow : System.Windows.Navigation.NavigationWindow, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BTWUIExt;component/ftpwizard.xaml", System.UriKind.Relative);
            #line 1 "..\..\ftpwizard.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // No named elements or events are wired here; this only marks the component as loaded.
            this._contentLoaded = true;
        }
    }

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
            // The window only shows the launcher page. Its dialog result is set only when the
            // launcher raises WizardReturn.
            this.Navigate(wizardLauncher);
            btwConfig.ODS(false, "-ftpWizard.ftpWizard");
        }

        void wizardLauncher_WizardReturn(object sender, ftpWizardReturnEventArgs e)
        {
            this.wizardData = e.Data as ftpWizardData;
            this.wizardData._btwConfig.ODS(false, "+ftpwizard.wizardLauncher_WizardReturn");
            // A result that is already set is kept. Only Finished gives true; any other result
            // gives false.
            if (!this.DialogResult.HasValue)
            {
                this.DialogResult = (e.Result == ftpWizardResult.Finished);
            }
            this.wizardData._btwConfig.ODS(false, "-ftpwizard.wizardLauncher_WizardReturn");
        }
    }
}
