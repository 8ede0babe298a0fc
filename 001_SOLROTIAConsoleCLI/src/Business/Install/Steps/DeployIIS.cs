/*
 * Install step that creates an integrated-pipeline v4.0 application pool named after the web
 * application, then creates the IIS application under the website, pointing at the installation
 * folder. An application that is already present is left alone.
 */
using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class DeployIIS : InstallStep
  {
    public DeployIIS(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      // ExistingApplication is set by the web application name validation when IIS already has
      // this application.
      if (Configuration.InstallArguments.ExistingApplication)
      {
        LogInfo("Application already exist.");
        LogDone();
        return true;
      }

      LogInfo("Creating IIS AppPool...");
      var iisHelper = new IISHelper();
      iisHelper.CreateEditApplicationPool(Configuration.InstallArguments.WebApplicationName, "v4.0", ManagedPipelineMode.Integrated);
      LogDone();

      LogInfo("Creating IIS application '" + Configuration.InstallArguments.WebApplicationName + "'...");
      iisHelper.CreateNewWebApplication(Configuration.InstallArguments.WebsiteName ?? "Default Web Site", Configuration.InstallArguments.WebApplicationName, Configuration.InstallArguments.GetSolrotiaFullPath());
      LogDone();

      return true;
    }
  }
}
