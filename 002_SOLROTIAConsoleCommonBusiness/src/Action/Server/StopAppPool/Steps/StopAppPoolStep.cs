/*
 * Stops the web host of the current instance by type: an IIS instance stops its application pool,
 * and a Kestrel instance stops its service by internal service name. Any other instance type is
 * skipped, and the step still logs done and succeeds.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.StopAppPool.Steps;

/// <summary>
///     Stops the configured application pool.
/// </summary>
public class StopAppPoolStep : TaskChainStep<IDPSInstanceConfiguration>
{
    public StopAppPoolStep(IDPSInstanceConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        if (this.Configuration.CurrentInstanceInformation is IISInstance iisInstance)
        {
            LogInfo("Stopping server (application pool)...");
            var iis = new IISHelper();

            if (!iis.StopApplicationPool(iisInstance.ApplicationPoolName))
            {
                LogError("Could not stop server (application pool).");
                return false;
            }
        }
        else if (this.Configuration.CurrentInstanceInformation is KestrelInstance kestrelInstance)
        {
            LogInfo("Stopping server (service)...");
            var serviceHelper = new Helper.ServiceHelper(kestrelInstance.InternalServiceName);
            // Unlike the start path, this passes 30000 to ServiceHelper.Stop, and a false result
            // fails the step.
            if (!serviceHelper.Stop(30000))
            {
                LogError("Could not stop server (service).");
                return false;
            }
        }

        this.LogDone();
        return true;
    }
}
