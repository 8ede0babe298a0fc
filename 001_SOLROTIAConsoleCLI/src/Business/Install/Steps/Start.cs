/*
 * First install step: it logs the server name and the configured start timestamp, and it always
 * succeeds.
 */
namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class Start : InstallStep
  {
    public Start(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      var startDateTimeStamp = Configuration.StartDateTimeStamp;

      var message = "Starting server deploy [" + Configuration.InstallArguments.SOLROTIAServerName + " - " + startDateTimeStamp + "]...";
      LogInfo(message);

      return true;
    }
  }
}
