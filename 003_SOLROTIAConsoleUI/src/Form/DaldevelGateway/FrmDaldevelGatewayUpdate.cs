using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.Console.UI.UserControls.DaldevelGateway;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

/// <summary>
/// Updates the installed gateway from a downloaded release or a local MSI file: the source,
/// the summary, then the DaldevelGatewayUpdate command.
/// </summary>
public partial class FrmDaldevelGatewayUpdate : FrmSimpleWizard
{
    private readonly InstallMsiDaldevelGatewayArguments parameters;

    public FrmDaldevelGatewayUpdate(InstallMsiDaldevelGatewayArguments arguments)
    {
        this.parameters = arguments ?? new InstallMsiDaldevelGatewayArguments();
        MoveToFirstPage();
    }

    protected override bool IsUpdate => true;

    protected override IConsoleCommand GetConsoleCommand()
    {
        return new DaldevelGatewayUpdateCommand(parameters);
    }

    protected override string GetOkButtonCaption()
    {
        return UIResources.lblUpdate;
    }

    protected override void OnInitializingComponent()
    {
        base.OnInitializingComponent();
        InitializeComponent();

        InitPages(new IWizardPage[]
        {
            this.ucInstallerSourceGatewayInstall,
            new UCConfirmation()
        });
    }

    /// <summary>
    /// Both pages edit the same arguments. The summary reads the latest version when the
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
