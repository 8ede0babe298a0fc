/*
 * Starts the web host of the current instance, choosing the mechanism by instance type. An IIS
 * instance starts its application pool through IISHelper, and a Kestrel instance starts its
 * service by internal service name through ServiceHelper.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.StartAppPool.Steps;

/// <summary>
///     Starts the configured application pool.
/// </summary>
public class StartAppPoolStep : TaskChainStep<IDPSInstanceConfiguration>
{
    public StartAppPoolStep(IDPSInstanceConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        if (this.Configuration.CurrentInstanceInformation is IISInstance iisInstance)
        {
            this.LogInfo("Starting server (application pool)...");

            var iis = new IISHelper();

            // A false result from the helper is logged and fails the step; exceptions are not
            // caught here.
            if (!iis.StartApplicationPool(iisInstance.ApplicationPoolName))
            {
                this.LogError("Could not start server (application pool).");
                return false;
            }
        }
        else if (this.Configuration.CurrentInstanceInformation is KestrelInstance kestrelInstance)
        {
            this.LogInfo("Starting server (service)...");
            var serviceHelper = new Helper.ServiceHelper(kestrelInstance.InternalServiceName);
            if (!serviceHelper.Start())
            {
                this.LogError("Could not start server (service).");
                return false;
            }
        }

        // An instance of neither type also reaches this line, so the step logs done and reports
        // success without starting anything.
        this.LogDone();
        return true;
    }
}
