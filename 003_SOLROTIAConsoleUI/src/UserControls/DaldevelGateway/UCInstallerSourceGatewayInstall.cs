using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls.DaldevelGateway
{
    /// <summary>
    /// Where the gateway installer comes from: downloaded for a release type, or a local MSI file.
    /// Serves the install and the update, whose arguments share these two values.
    /// </summary>
    public partial class UCInstallerSourceGatewayInstall : UCBaseWizardPage<InstallMsiDaldevelGatewayArguments>
    {
        public UCInstallerSourceGatewayInstall() : base(
            "Gateway-Installer-Source",
            UIResources.lblSource,
            ImageResources.GetSvgLargeImage(SvgNames.DaldevelGateway, ImagePaletteType.PrimaryColor))
        {
            InitializeComponent();
            cbxReleaseType.FillCombo((ReleaseType.Current.ToString(), UIResources.lblCurrent), (ReleaseType.Beta.ToString(), UIResources.lblBeta));
            cbxReleaseType.SetValue(ReleaseType.Current.ToString());
            rbDownload.Checked = true;
            UpdateControlsState();
        }

        /// <summary>
        /// A chosen MSI file must exist; the message says which one is missing.
        /// </summary>
        public override bool CanMoveNext()
        {
            if (rbFromMsi.Checked && !File.Exists(txtMsiFilePath.Text))
            {
                MessageHelper.Error(ParentForm, string.Format(MsgResources.UnableToFindTheFileX, txtMsiFilePath.Text), false);
                return false;
            }

            return base.CanMoveNext();
        }

        protected override void SetParameters(InstallMsiDaldevelGatewayArguments parameters)
        {
            base.SetParameters(parameters);

            bool fromMsi = !string.IsNullOrWhiteSpace(this.parameters?.GatewayMsiFilePath);
            rbFromMsi.Checked = fromMsi;
            rbDownload.Checked = !fromMsi;
            txtMsiFilePath.Text = this.parameters?.GatewayMsiFilePath;
            // An empty or unknown release type is shown as Current, as the install reads it.
            var releaseType = DaldevelGatewayReleaseTypeText(this.parameters?.GatewayReleaseType);
            cbxReleaseType.SetValue(releaseType);

            UpdateControlsState();
            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            // Only one source is kept: an empty MSI path is what makes the install download.
            parameters.GatewayMsiFilePath = rbFromMsi.Checked ? txtMsiFilePath.Text : null;
            parameters.GatewayReleaseType = rbDownload.Checked ? cbxReleaseType.GetValue<string>() : null;
        }

        protected override bool ValidateData()
        {
            return rbDownload.Checked ? cbxReleaseType.GetValue<string>() != null : !string.IsNullOrWhiteSpace(txtMsiFilePath.Text);
        }

        private static string DaldevelGatewayReleaseTypeText(string value)
        {
            return Enum.TryParse(value, true, out ReleaseType releaseType) && releaseType == ReleaseType.Beta ? ReleaseType.Beta.ToString() : ReleaseType.Current.ToString();
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlsState();
            CallDataChanged();
        }

        private void TxtMsiFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (ofdMsiFile.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtMsiFilePath.Text = ofdMsiFile.FileName;
                CallDataChanged();
            }
        }

        private void UpdateControlsState()
        {
            cbxReleaseType.Enabled = rbDownload.Checked;
            txtMsiFilePath.Enabled = rbFromMsi.Checked;
        }
    }
}
