using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Install wizard page that chooses whether the gateway is installed beside the server, and
    /// with which name, installer (a downloaded release or an MSI file), listener ports and
    /// recording folder.
    /// </summary>
    public partial class UCDaldevelGatewayInstallation : UCServerInstallPage
    {
        public UCDaldevelGatewayInstallation() : base("DALDEVEL_GATEWAY", StaticResources.DaldevelGateway, ImageResources.GetSvgLargeImage(SvgNames.DaldevelGateway))
        {
            InitializeComponent();

            cbxReleaseType.FillCombo(("Current", UIResources.lblCurrent), ("Beta", UIResources.lblBeta));
            cbxReleaseType.SetValue("Current");
            SetControlState();
        }

        public override bool CanMoveNext()
        {
            return base.CanMoveNext() && ValidateMsiFile() && ValidateRecordingPath();
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            if (parameters != null)
            {
                chkInstallGateway.Checked = parameters.InstallDaldevelGateway;
                txtServerName.Text = parameters.GatewayServerName;
                txtServerDescription.Text = parameters.GatewayServerDescription;
                rbInstallFromMsi.Checked = !string.IsNullOrWhiteSpace(parameters.GatewayMsiFilePath);
                rbDownload.Checked = !rbInstallFromMsi.Checked;
                txtMsiFilePath.Text = parameters.GatewayMsiFilePath;
                // No release type means the current release, as the install reads it.
                cbxReleaseType.SetValue(string.Equals(parameters.GatewayReleaseType, "Beta", StringComparison.OrdinalIgnoreCase) ? "Beta" : "Current");
                seHttpPort.Value = parameters.GatewayHttpListenerPort;
                seTcpPort.Value = parameters.GatewayTcpListenerPort;
                txtRecordingPath.Text = parameters.GatewayRecordingPath;
            }

            CallDataChanged(true);
            SetControlState();
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.InstallDaldevelGateway = chkInstallGateway.Checked;
            parameters.GatewayServerName = txtServerName.Text;
            parameters.GatewayServerDescription = txtServerDescription.Text;
            // An empty MSI path makes the install download the chosen release.
            parameters.GatewayMsiFilePath = rbInstallFromMsi.Checked ? txtMsiFilePath.Text : null;
            parameters.GatewayReleaseType = cbxReleaseType.GetValue<string>();
            parameters.GatewayHttpListenerPort = (int)seHttpPort.Value;
            parameters.GatewayTcpListenerPort = (int)seTcpPort.Value;
            parameters.GatewayRecordingPath = string.IsNullOrWhiteSpace(txtRecordingPath.Text) ? null : txtRecordingPath.Text;
        }

        protected override bool ValidateData()
        {
            if (!chkInstallGateway.Checked)
            {
                return true;
            }

            return CheckMandatoryTextValues(txtServerName)
                   && (!rbInstallFromMsi.Checked || CheckMandatoryTextValues(txtMsiFilePath))
                   && seHttpPort.Value != seTcpPort.Value;
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
            CallDataChanged();
        }

        private void SetControlState()
        {
            var install = chkInstallGateway.Checked;

            foreach (Control control in tableLayoutPanel1.Controls)
            {
                if (control != chkInstallGateway && control != lblGateway)
                {
                    control.Enabled = install;
                }
            }

            txtMsiFilePath.Enabled = install && rbInstallFromMsi.Checked;
            cbxReleaseType.Enabled = install && rbDownload.Checked;
        }

        private void TxtMsiFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (openFileDialogMsi.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtMsiFilePath.Text = openFileDialogMsi.FileName;
            }
        }

        private void TxtRecordingPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            folderBrowserDialogRecording.SelectedPath = txtRecordingPath.Text;

            if (folderBrowserDialogRecording.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtRecordingPath.Text = folderBrowserDialogRecording.SelectedPath;
            }
        }

        private bool ValidateMsiFile()
        {
            if (chkInstallGateway.Checked && rbInstallFromMsi.Checked && !File.Exists(txtMsiFilePath.Text))
            {
                MessageHelper.Error(ParentForm, MsgResources.FileNotFound, false);
                return false;
            }

            return true;
        }

        private bool ValidateRecordingPath()
        {
            // An empty folder means no recordings; a given one must be a full path, e.g. "C:\Rec".
            if (chkInstallGateway.Checked && !string.IsNullOrWhiteSpace(txtRecordingPath.Text) && !Path.IsPathRooted(txtRecordingPath.Text))
            {
                MessageHelper.Error(ParentForm, MsgResources.TheRecordingPathMustBeAFullPath, false);
                return false;
            }

            return true;
        }
    }
}
