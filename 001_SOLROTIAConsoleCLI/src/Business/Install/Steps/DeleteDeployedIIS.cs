/*
 * Rollback step that deletes the IIS application and then its application pool, which DeployIIS
 * names after the web application. An application that existed before the install is kept.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeleteDeployedIIS : InstallStep
  {
    public DeleteDeployedIIS(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      if (Configuration.InstallArguments.ExistingApplication)
        return true;

      IISHelper helper = new IISHelper();

      LogInfo("Deleting IIS application '" + Configuration.InstallArguments.WebApplicationName + "'...");
      helper.DeleteApplication(Configuration.InstallArguments.WebsiteName ?? "Default Web Site", Configuration.InstallArguments.WebApplicationName);
      LogDone();

      LogInfo("Deleting IIS AppPool...");
      // The pool is looked up by the web application name, matching how DeployIIS created it.
      helper.DeleteApplicationPool(Configuration.InstallArguments.WebApplicationName);
      LogDone();

      return true;
    }
  }
}
