/*
 * Rewrites the connection strings of the executable configuration at the given path so that it
 * holds a single SQL Server entry named SchedulerConnectionString.
 */
using System;
using System.Configuration;

namespace SOLROTIA.Console.CLI.Business.Helper
{
  internal class ServiceConfigHelper
  {
    private readonly string schedulerPath;

    public ServiceConfigHelper(string schedulerPath)
    {
      this.schedulerPath = schedulerPath;
    }

    public void SetConnectionString(string connectionString)
    {
      ConnectionStringSettings schedulerStringSettings = new ConnectionStringSettings
      {
        ConnectionString = connectionString,
        Name = "SchedulerConnectionString",
        ProviderName = "System.Data.SqlClient"
      };

      var schedulerConfig = ConfigurationManager.OpenExeConfiguration(schedulerPath);
      // Clearing first removes every earlier entry, so only this one remains in the section.
      schedulerConfig.ConnectionStrings.ConnectionStrings.Clear();
      schedulerConfig.ConnectionStrings.ConnectionStrings.Add(schedulerStringSettings);

      // Minimal mode writes only the settings that differ from inherited values.
      schedulerConfig.Save(ConfigurationSaveMode.Minimal);
    }
  }
}
