/*
 * Shows download progress for an update. The caller feeds values in through SetProgress. The extra
 * Cancel button cancels the update through UpdateManager and closes, while the footer's own cancel
 * button is relabelled Hide.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.Update
{
    public partial class FrmUpdateDownloadProgress : Base.FrmBaseDialog
    {
        /// <summary>
        /// The value goes straight into the progress bar's EditValue.
        /// </summary>
        public void SetProgress(int progress)
        {
            pbDownload.EditValue = progress;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
            HeaderText = UIResources.lblDownloadProgress;
            HeaderLogo = ImageResourcesHelper.GetDashboardLarge("CheckVersion");

            // Set inside the Translating handler so the Hide caption is applied again on every
            // translation.
            Translating += (sender, args) =>
            {
                CancelButtonCaption = UIResources.lblHide;
            };

            AddToPanel(butCancel2);
        }

        /// <summary>
        /// Cancels the update before closing. Closing alone would leave the download untouched.
        /// </summary>
        private void ButCancelDownload_Click(object sender, EventArgs e)
        {
            UpdateManager.CancelUpdate();

            Close();
        }
    }
}
