/*
 * Chain step that stops the service named by the current Kestrel instance's InternalServiceName,
 * passing 30000 to Stop; being NeverFails, a stop error is logged and the chain continues.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class StopKestrelService : TaskChainStep<IDPSInstanceConfiguration>
{
    public StopKestrelService(IDPSInstanceConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        this.LogInfo("Stopping service...");
        var service = new ServiceHelper((this.Configuration.CurrentInstanceInformation as KestrelInstance).InternalServiceName);
        service.Stop(30000);
        this.LogDone();
        return true;
    }
}
