/*
 * Install step that installs and starts the scheduler Windows service for this web application
 * unless the service is already installed. It always passes neverFails as true to the base step.
 */
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class InstallSchedulerService : InstallStep
  {
    public InstallSchedulerService(InstallConfiguration configuration) : base(configuration, neverFails: true)
    {
    }

    protected override bool Run()
    {
      var manager = new SchedulerServiceManager(new SchedulerSettings(Configuration.InstallArguments.WebApplicationName, Configuration.InstallArguments.GetSolrotiaFullPath()));

      // An installed service is neither reinstalled nor started again.
      if (manager.IsInstalled)
        return true;

      LogInfo("Installing Scheduler Service...");
      manager.Install(Configuration.InstallArguments.ServiceAccount, Configuration.InstallArguments.ServiceUserName, Configuration.InstallArguments.ServicePassword);
      LogDone();

      LogInfo("Starting Scheduler Service...");
      manager.Start();

      LogDone();
      return true;
    }
  }
}
