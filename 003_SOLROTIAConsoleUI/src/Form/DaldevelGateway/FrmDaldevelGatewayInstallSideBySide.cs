using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

/// <summary>
/// Installs a gateway beside the instance found at the given folder; the gateway takes the
/// instance's access address and key, so only its name, ports, recording folder and installer
/// are asked here.
/// </summary>
public partial class FrmDaldevelGatewayInstallSideBySide : FrmBaseCommandDialog
{
    private readonly InstallDaldevelGatewaySideBySideArguments arguments;

    public FrmDaldevelGatewayInstallSideBySide(string initialDirectory, InstallDaldevelGatewaySideBySideArguments arguments)
    {
        this.arguments = arguments ?? new InstallDaldevelGatewaySideBySideArguments();
        // The instance is the one installed in this folder, unless the response file names one.
        if (string.IsNullOrWhiteSpace(this.arguments.SOLROTIAPath))
        {
            this.arguments.SOLROTIAPath = initialDirectory;
        }

        SetParameters();
    }

    protected override IConsoleCommand GetConsoleCommand()
    {
        UpdateParameters();
        return ConsoleCommandFactory.Get(CLICommand.DaldevelGatewayInstallSideBySide, arguments);
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();
        HeaderText = UIResources.lblInstallDaldevelGateway;
        HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.DaldevelGateway, ImagePaletteType.PrimaryColor);
        cbxReleaseType.FillCombo((ReleaseType.Current.ToString(), UIResources.lblCurrent), (ReleaseType.Beta.ToString(), UIResources.lblBeta));
    }

    /// <summary>
    /// A chosen MSI file must exist, and a recording folder must be a full path.
    /// </summary>
    protected override bool ValidateBeforeCommand()
    {
        if (txtMsiFilePath.HasValue() && !File.Exists(txtMsiFilePath.Text))
        {
            MessageHelper.Error(this, string.Format(MsgResources.UnableToFindTheFileX, txtMsiFilePath.Text), false);
            return false;
        }

        if (txtRecordingPath.HasValue() && !Path.IsPathFullyQualified(txtRecordingPath.Text))
        {
            MessageHelper.Error(this, UIResources.lblRecordingStoragePath + ": " + txtRecordingPath.Text, false);
            return false;
        }

        return true;
    }

    private void Controls_EditValueChanged(object sender, EventArgs e)
    {
        UpdateControlState();
    }

    private void SetParameters()
    {
        txtServerName.Text = arguments.GatewayServerName;
        txtServerDescription.Text = arguments.GatewayServerDescription;
        seHttpListenerPort.EditValue = arguments.GatewayHttpListenerPort;
        seTcpListenerPort.EditValue = arguments.GatewayTcpListenerPort;
        txtRecordingPath.Text = arguments.GatewayRecordingPath;
        txtMsiFilePath.Text = arguments.GatewayMsiFilePath;
        cbxReleaseType.SetValue(Enum.TryParse(arguments.GatewayReleaseType, true, out ReleaseType releaseType) && releaseType == ReleaseType.Beta ? ReleaseType.Beta.ToString() : ReleaseType.Current.ToString());
        UpdateControlState();
    }

    private void TxtMsiFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (ofdMsiFile.ShowDialog(this) == DialogResult.OK)
        {
            txtMsiFilePath.Text = ofdMsiFile.FileName;
        }
    }

    private void TxtRecordingPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (fbRecordingPath.ShowDialog(this) == DialogResult.OK)
        {
            txtRecordingPath.Text = fbRecordingPath.SelectedPath;
        }
    }

    private void UpdateControlState()
    {
        // Without an MSI file the installer is downloaded for the chosen release type.
        cbxReleaseType.Enabled = !txtMsiFilePath.HasValue();
        // The server name names the gateway in the instance, so it is required.
        butOk.Enabled = txtServerName.HasValue();
    }

    private void UpdateParameters()
    {
        arguments.GatewayServerName = txtServerName.Text;
        arguments.GatewayServerDescription = txtServerDescription.Text;
        arguments.GatewayHttpListenerPort = (int)seHttpListenerPort.Value;
        arguments.GatewayTcpListenerPort = (int)seTcpListenerPort.Value;
        arguments.GatewayRecordingPath = txtRecordingPath.HasValue() ? txtRecordingPath.Text : null;
        arguments.GatewayMsiFilePath = txtMsiFilePath.HasValue() ? txtMsiFilePath.Text : null;
        arguments.GatewayReleaseType = txtMsiFilePath.HasValue() ? null : cbxReleaseType.GetValue<string>();
        arguments.Verbose = true;
    }
}
