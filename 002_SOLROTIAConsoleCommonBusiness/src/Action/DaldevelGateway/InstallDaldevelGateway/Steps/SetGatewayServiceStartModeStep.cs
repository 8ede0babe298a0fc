using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;

/// <summary>
/// Makes the gateway service start with Windows; the installer's own start mode is replaced.
/// </summary>
internal class SetGatewayServiceStartModeStep : InstallMsiDaldevelGatewayStep
{
    public SetGatewayServiceStartModeStep(IInstallMsiDaldevelGatewayConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Setting Daldevel Gateway service start mode to automatic...");

        var serviceHelper = new ServiceHelper(DaldevelGatewayServiceInfo.ServiceName);
        if (!serviceHelper.SetStartMode(ServiceStartMode.Automatic))
        {
            LogError("Failed to set the Daldevel Gateway service start mode to automatic.");
            return false;
        }

        LogDone();
        return true;
    }
}
