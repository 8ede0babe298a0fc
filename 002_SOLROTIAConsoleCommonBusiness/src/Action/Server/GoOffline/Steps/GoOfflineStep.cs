/*
 * Chain step that adds the offline page under the instance's installation path through IISHelper
 * and logs the start and the end. It returns true whenever the helper call returns without
 * throwing.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Action.Server.GoOffline.Steps;

public class GoOfflineStep: TaskChainStep<IDPSInstanceConfiguration>
{
    public GoOfflineStep(IDPSInstanceConfiguration configuration, bool neverFails = false, TaskChainStep<IDPSInstanceConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        LogInfo("Bringing server offline...");
        
        var iisHelper = new IISHelper();
        iisHelper.AddOfflinePage(Configuration.CurrentInstanceInformation.InstallationPath);
                
        LogDone();

        return true;
    }
}
