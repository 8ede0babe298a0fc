using System;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.Console.UI.UserControls.DaldevelGateway;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

/// <summary>
/// Installs a standalone gateway: the installer source, the listeners, the provisioner key,
/// then the summary and the DaldevelGatewayInstall command.
/// </summary>
public partial class FrmDaldevelGatewayInstall : FrmSimpleWizard
{
    private readonly InstallDaldevelGatewayArguments parameters;

    public FrmDaldevelGatewayInstall(InstallDaldevelGatewayArguments arguments)
        : this(null, null, null, arguments)
    {
    }

    /// <summary>
    /// The instance's public key (PEM) is offered as the provisioner key; without one, the key
    /// the arguments carry is kept.
    /// </summary>
    public FrmDaldevelGatewayInstall(string instanceName, string brarovanPublicKey, string instanceId, InstallDaldevelGatewayArguments arguments)
    {
        this.parameters = arguments ?? new InstallDaldevelGatewayArguments();
        if (!string.IsNullOrEmpty(instanceId))
        {
            this.parameters.SOLROTIAPath = instanceId;
        }

        if (!string.IsNullOrEmpty(brarovanPublicKey))
        {
            this.parameters.GatewayProvisionerPublicKeyBase64 = RsaKeyHelper.PemtoBase64Format(brarovanPublicKey, "PUBLIC KEY");
        }

        this.ucKeyPairConfigGatewayInstall.InstanceName = instanceName;

        MoveToFirstPage();
    }

    protected override IConsoleCommand GetConsoleCommand()
    {
        return ConsoleCommandFactory.Get(CLICommand.DaldevelGatewayInstall, parameters);
    }

    protected override string GetOkButtonCaption()
    {
        return UIResources.lblInstall;
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();

        InitPages(new IWizardPage[]
        {
            this.ucInstallerSourceGatewayInstall,
            this.ucListenersConfigurationGatewayInstall,
            this.ucKeyPairConfigGatewayInstall,
            new UCConfirmation()
        });

        Translating += (sender, args) =>
        {
            this.Text = UIResources.lblInstallDaldevelGateway;
        };
    }

    /// <summary>
    /// Every page edits the same arguments. The summary reads the latest version when the
    /// installer is to be downloaded; a failure there is shown and the page stays.
    /// </summary>
    protected override void PageChanged(IWizardPage page)
    {
        base.PageChanged(page);

        if (page == null)
        {
            return;
        }

        try
        {
            page.Parameters = parameters;
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
            MessageHelper.Error(this, ex.Message, false);
        }
    }
}
