/*
 * Adapts AppSettingsConnectionStringDataStore to the single scheduler connection string interface.
 * A read returns the scheduler value, which already falls back to the console string when empty. A
 * write reads all three decrypted strings, replaces only the scheduler one, and writes all three
 * back. The given encryption setting therefore applies to every value, not just the scheduler
 * string. The website value written back is the one read, including its fallback.
 */
using System;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Connections = SOLROTIA.Console.Common.Entities.AppSettingFileStructure.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
   public class AppSettingsSchedulerServiceConnectionStringDataStore : ISchedulerServiceConnectionStringDataStore
   {
      public AppSettingsSchedulerServiceConnectionStringDataStore(AppSettingsConnectionStringDataStore appSettingsConnectionStringDataStore)
      {
         AppSettingsConnectionStringDataStore = appSettingsConnectionStringDataStore;
      }

      public AppSettingsConnectionStringDataStore AppSettingsConnectionStringDataStore { get; }

      public string GetConnectionString()
      {
         return AppSettingsConnectionStringDataStore.GetConnectionStrings()?.SchedulerConnectionString;
      }

      public void SetConnectionString(bool useEncryption, string connectionString)
      {
         var connectionStrings = AppSettingsConnectionStringDataStore.GetConnectionStrings() ?? new Connections();
         
         connectionStrings.SchedulerConnectionString = connectionString;

         AppSettingsConnectionStringDataStore.SetConnectionStrings(useEncryption, connectionStrings);
      }
   }
}
