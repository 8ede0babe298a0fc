/*
 * Chain step that starts the service named by the current Kestrel instance's InternalServiceName;
 * as a NeverFails step, a start error is logged and the chain carries on.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Steps;

internal class StartKestrelService : TaskChainStep<IDPSInstanceConfiguration>
{
    public StartKestrelService(IDPSInstanceConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        this.LogInfo("Starting service...");
        var service = new ServiceHelper((this.Configuration.CurrentInstanceInformation as KestrelInstance).InternalServiceName);
        service.Start();
        this.LogDone();
        return true;
    }
}
