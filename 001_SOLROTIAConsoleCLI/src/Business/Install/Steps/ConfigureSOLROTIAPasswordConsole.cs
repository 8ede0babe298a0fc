/*
 * Install step that stores the console password in the database only when none has been configured
 * yet. It reads the encryption configuration from the site folder and asks the adapter for the
 * current password state. When that state is NotConfigured, it writes a new record whose state
 * follows the disable flag and whose saved value is the hash of the supplied password.
 */
using DaldevelRemoteDesktopManagerProperties = Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class ConfigureSOLROTIAPasswordConsole : InstallStep
  {
    private readonly IDatabaseAdapter database;

    public ConfigureSOLROTIAPasswordConsole(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      var consoleConnectionString =
        SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
          Configuration.InstallArguments.DatabaseIntegratedSecurity, Configuration.InstallArguments.ConsoleDatabaseUsername,
          Configuration.InstallArguments.ConsoleDatabasePassword, Configuration.InstallArguments.DatabaseName);
      database = DatabaseAdapterFactory.GetDatabaseAdapter(consoleConnectionString, Logger);
    }

    protected override bool Run()
    {
      LogInfo("Configuring SOLROTIA Password Console...");

      EncryptionConfig config = EncryptionConfigManager.GetConfig(Configuration.InstallArguments.GetSolrotiaFullPath());

      var consolePwsdState = database.GetSOLROTIAConsolePassword(config);
      // Any state other than NotConfigured, whether enabled or disabled, counts as already set up,
      // and the step succeeds without writing anything.
      if (consolePwsdState.PasswordState != Daldevel.RemoteDesktopManager.SOLROTIAConsolePasswordState.NotConfigured)
      {
        LogInfo("SOLROTIA Password Console already exist.");
        return true;
      }

      SOLROTIAConsolePassword passwordConsole = new SOLROTIAConsolePassword
      {
        PasswordState = Configuration.InstallArguments.DisablePasswordConsole
          ? Daldevel.RemoteDesktopManager.SOLROTIAConsolePasswordState.Disabled
          : Daldevel.RemoteDesktopManager.SOLROTIAConsolePasswordState.Enabled,
        PasswordSaved = AdvancedEncryptionManager.HashPassword(Configuration.InstallArguments.ConsolePassword == string.Empty
          ? null
          : Configuration.InstallArguments.ConsolePassword)
      };

      // The record is saved with the same encryption configuration that was used to read the
      // current state.
      if (!database.SetSOLROTIAConsolePassword(passwordConsole, config))
      {
        LogError(DaldevelRemoteDesktopManagerProperties.MsgResources.TheSOLROTIAPasswordWasNotSaved);
        return false;
      }

      LogDone();
      return true;
    }
  }
}
