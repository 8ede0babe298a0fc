/*
 * Install step that writes three connection strings into the web application's configuration
 * through WebConfigHelper and then, unless disabled, encrypts that section. The console, vault and
 * scheduler strings share the host, security mode and database name, and differ only in user name
 * and password, so each component reaches the same database with its own account.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Install.Steps
{
  internal class ConfigureWebConfig : InstallStep
  {
    public ConfigureWebConfig(InstallConfiguration configuration, bool neverFails = false, InstallStep rollbackStep = default) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
      LogInfo("Configuring the connection string...");

      string consoleConnectionString = SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
        Configuration.InstallArguments.DatabaseIntegratedSecurity, Configuration.InstallArguments.ConsoleDatabaseUsername, Configuration.InstallArguments.ConsoleDatabasePassword,
        Configuration.InstallArguments.DatabaseName);
      string vaultConnectionString = SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost, Configuration.InstallArguments.DatabaseIntegratedSecurity,
        Configuration.InstallArguments.VaultDatabaseUsername, Configuration.InstallArguments.VaultDatabasePassword,
        Configuration.InstallArguments.DatabaseName);
      string schedulerConnectionString = SqlDatabaseAdapter.GetConnectionString(Configuration.InstallArguments.DatabaseHost,
        Configuration.InstallArguments.DatabaseIntegratedSecurity, Configuration.InstallArguments.SchedulerDatabaseUsername, Configuration.InstallArguments.SchedulerDatabasePassword,
        Configuration.InstallArguments.DatabaseName);

      // Without a website name the application is looked up under Default Web Site, the same
      // fallback that the IIS deploy and delete steps use.
      var configHelper = new WebConfigHelper(Configuration.InstallArguments.WebsiteName ?? "Default Web Site", Configuration.InstallArguments.WebApplicationName, Logger);
      configHelper.SetConsoleConnectionString(consoleConnectionString);
      configHelper.SetVaultConnectionString(vaultConnectionString);
      configHelper.SetSchedulerConnectionString(schedulerConnectionString);

      // The section is encrypted only after all three strings have been written;
      // DisableEncryptConfig leaves it as written.
      if (!Configuration.InstallArguments.DisableEncryptConfig)
      {
        configHelper.EncryptConnectionStringSection(Configuration.InstallArguments.GetSolrotiaFullPath());
      }

      LogDone();
      return true;
    }
  }
}
