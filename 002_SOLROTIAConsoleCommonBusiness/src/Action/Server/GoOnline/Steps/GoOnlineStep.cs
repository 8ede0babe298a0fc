/*
 * Chain step that removes the offline page from the instance's installation path through
 * IISHelper. It returns true whenever that call returns without throwing.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;

namespace SOLROTIA.Console.Common.Business.Action.Server.GoOnline.Steps;

public class GoOnlineStep : TaskChainStep<IDPSInstanceConfiguration>
{
    public GoOnlineStep(IDPSInstanceConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Bringing server online...");

        var iisHelper = new IISHelper();
        iisHelper.RemoveOfflinePage(Configuration.CurrentInstanceInformation.InstallationPath);

        LogDone();

        return true;
    }
}
