/*
 * Starts a file-transfer wizard as a WPF PageFunction. Start navigates to ftpSelectSourceFiles,
 * handing it one shared ftpWizardData. When that page returns, the launcher raises WizardReturn
 * with the page's result and the same data object, then returns itself. setBTWConfig must be
 * called before Start, because Start logs through the stored config.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;

using wbtapiM;

namespace BTWUIExt
{
    /// <summary>
    /// One instance is created per launcher, passed to the first page, and handed back as
    /// WizardReturn's Data.
    /// </summary>
    public class ftpWizardData
    {
        public ArrayList _sourceFiles = new ArrayList();
        public string _destLocation;
        public BTWConfig _btwConfig;
    }

    public class ftpWizardReturnEventArgs
    {
        private ftpWizardResult result;
        private object data;

        public ftpWizardReturnEventArgs(ftpWizardResult result, object data)
        {
            this.result = result;
            this.data = data;
        }

        public ftpWizardResult Result
        {
            get { return result; }
        }

        public object Data
        {
            get { return data; }
        }
    }


    class ftpWizardLauncher : PageFunction<ftpWizardResult>
    {
        #region properties
        ftpWizardData wizardData = new ftpWizardData();

        #endregion

        #region events
        public event ftpWizardReturnEventHandler WizardReturn;
        #endregion

        #region utility function
        public void setBTWConfig(BTWConfig btwConfig)
        {
            ((ftpWizardData)wizardData)._btwConfig = btwConfig;
        }
        #endregion
        protected override void Start()
        {
            ((ftpWizardData)wizardData)._btwConfig.ODS(false, "+ftpWizardLauncher.Start");
            base.Start();

            // Don't close this object until the child page calls OnReturn
            this.KeepAlive = true;

            ftpSelectSourceFiles page = new ftpSelectSourceFiles(this.wizardData);
            page.Return += new ReturnEventHandler<ftpWizardResult>(
                wizardPage_Return);
            this.NavigationService.Navigate(page);
            ((ftpWizardData)wizardData)._btwConfig.ODS(false, "-ftpWizardLauncher.Start");
        }

        public void wizardPage_Return(object sender,
            ReturnEventArgs<ftpWizardResult> e)
        {
            ((ftpWizardData)wizardData)._btwConfig.ODS(false, "+ftpWizardLauncher.wizardPage_Return");

            // With no subscriber the result is simply dropped, and the launcher still returns.
            if (WizardReturn != null)
            {
                WizardReturn(this, new ftpWizardReturnEventArgs(e.Result, this.wizardData));
            }

            // Dismiss the page launcher
            OnReturn(null);
            ((ftpWizardData)wizardData)._btwConfig.ODS(false, "-ftpWizardLauncher.wizardPage_Return");
        }
    }
}
