/*
 * Install step that writes a new application settings record into the console database. It reads
 * the encryption configuration from the installed site folder and passes that configuration to the
 * adapter together with the new settings.
 */
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class ConfigureAppSettingsDatabase : InstallStep
  {
    private readonly IDatabaseAdapter database;

    public ConfigureAppSettingsDatabase(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
      var consoleConnectionString = SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost, Configuration.InstallArguments.DatabaseIntegratedSecurity,
        Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword, Configuration.InstallArguments.DatabaseName);

      database = DatabaseAdapterFactory.GetDatabaseAdapter(consoleConnectionString, Logger);
    }

    protected override bool Run()
    {
      LogInfo("Configuring appSettings Database...");

      // This is the site folder where GenerateEncryptFile writes the encryption file; the settings
      // are saved with the configuration read from it.
      EncryptionConfig config = EncryptionConfigManager.GetConfig(Configuration.InstallArguments.GetSolrotiaFullPath());
      var appSettings = Configuration.InstallArguments.GetNewAppSettingsDatabase();

      // A false result from the adapter is logged and ends the step as a failure.
      if (!database.SaveAppSettings(appSettings, config))
      {
        LogError("Error while saving appSettings.");
        return false;
      }

      LogDone();
      return true;
    }
  }
}
