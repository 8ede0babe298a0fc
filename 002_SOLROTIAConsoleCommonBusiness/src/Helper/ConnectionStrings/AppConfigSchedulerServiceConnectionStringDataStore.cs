/*
 * Reads and writes one connection string, named SchedulerConnectionString, in the .NET
 * configuration file of the executable at schedulerPath. Both methods open that file through
 * ConfigurationManager on each call. GetConnectionString returns the value or null. A failure
 * while opening the file is logged; a failure during the lookup returns null without logging.
 * SetConnectionString replaces the whole connection-strings collection with that single entry,
 * sets section protection, and saves.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;
using System.Configuration;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
   public class AppConfigSchedulerServiceConnectionStringDataStore : ISchedulerServiceConnectionStringDataStore
   {
      private const string SCHEDULER_CONNECTION_NAME = "SchedulerConnectionString";
      private readonly ILogger logger;
      private readonly string schedulerPath;

      public AppConfigSchedulerServiceConnectionStringDataStore(string schedulerPath, ILogger logger)
      {
         this.schedulerPath = schedulerPath;
         this.logger = logger;
      }

      public string GetConnectionString()
      {
         try
         {
            // OpenExeConfiguration with a path opens that executable's companion .config file.
            // HasFile is false when that file does not exist.
            var openWebConfiguration = ConfigurationManager.OpenExeConfiguration(schedulerPath);

            if (openWebConfiguration.HasFile && openWebConfiguration.ConnectionStrings.ConnectionStrings.Count > 0)
            {
               try
               {
                  // Only an entry with exactly this name counts. Other entries are ignored, and
                  // null is returned when none matches.
                  var connectionString = openWebConfiguration.ConnectionStrings.ConnectionStrings.Cast<ConnectionStringSettings>().FirstOrDefault(c => c.Name == SCHEDULER_CONNECTION_NAME);

                  return connectionString?.ConnectionString;
               }
               catch
               {
                  return null;
               }
            }
         }
         catch (Exception exception)
         {
            logger.LogError(exception);
         }

         return null;
      } 
      
      public void SetConnectionString(bool useEncryption, string connectionString)
      {
         var connectionStringSettings = new ConnectionStringSettings
         {
            ConnectionString = connectionString,
            Name = SCHEDULER_CONNECTION_NAME,
            ProviderName = "Microsoft.Data.SqlClient"
         };

         var configuration = ConfigurationManager.OpenExeConfiguration(schedulerPath);

         // Clearing first removes any other connection strings, so after saving the file holds
         // only the scheduler entry.
         configuration.ConnectionStrings.ConnectionStrings.Clear();
         configuration.ConnectionStrings.ConnectionStrings.Add(connectionStringSettings);

         // Protection is applied to the in-memory section before Save, so the written file carries
         // the chosen encrypted or plain state.
         SetEncryptionOption();

         configuration.Save(ConfigurationSaveMode.Modified);

         void SetEncryptionOption()
         {
            if (useEncryption)
            {
               var s = configuration.ConnectionStrings.SectionInformation;

               // Passing null selects the default protected configuration provider.
               s.ProtectSection(null);
            }
            else
            {
               configuration.ConnectionStrings.SectionInformation.UnprotectSection();
            }
         }
      }
   }
}
