/*
 * Base wizard page typed to InstallDaldevelGatewayArguments whose constructors forward to
 * UCBaseWizardPage; Dispose releases the component container when InitializeComponent has created
 * one.
 */
#nullable enable

using System.ComponentModel;
using System.Drawing;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;

namespace SOLROTIA.Console.UI.UserControls;

public class UCBaseInstallDaldevelGatewayWizardPage : UCBaseWizardPage<InstallDaldevelGatewayArguments>
{
    private IContainer? components;
    protected UCBaseInstallDaldevelGatewayWizardPage()
    {
    }
    protected UCBaseInstallDaldevelGatewayWizardPage(string id, string description, Image image) : base(id, description, image)
    {
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.components = new Container();
    }
}
