/*
 * Reads and writes the console, website and scheduler connection strings in web.config under
 * installationPath, opened as a mapped configuration file. Each entry is named by its
 * ConnectionStringType description. Website and scheduler reads fall back to the console string. A
 * read failing with an inner PlatformNotSupportedException triggers one call to
 * AspNetRegiisUtils.UpdateConnectionStringEncryption and a retry. If it fails again, a flag makes
 * every later read return null. Writes add, replace or remove entries, set section protection and
 * save, logging failures instead of throwing. Both flags live on the instance, so a new store
 * starts fresh.
 */
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Microsoft.Data.SqlClient;
using System;
using System.Configuration;
using System.IO;
using SOLROTIA.Console.Common.Extensions;
using Connections = SOLROTIA.Console.Common.Entities.AppSettingFileStructure.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
   public class WebConfigConnectionStringDataStore : IConnectionStringDataStore
   {
      private readonly string applicationName;
      /// <summary>
      /// Built once, but every operation reopens the file through it, so each call sees the current
      /// contents.
      /// </summary>
      private readonly ExeConfigurationFileMap fileMap;
      private readonly Log.ILogger logger;
      private readonly string webSiteName;
      private readonly string installationPath;
      /// <summary>
      /// Once set, GetConnectionString returns null at once for the rest of this instance's life.
      /// </summary>
      private bool hasRsaProtectedConfigurationError;
      /// <summary>
      /// Limits the encryption conversion to one attempt per instance.
      /// </summary>
      private bool hasTriedToConvertEncryptionError;

      /// <summary>
      /// Editable only while web.config exists; any error opening it counts as not editable.
      /// </summary>
      public bool AreConnectionStringsEditable => DoesWebConfigFileExists();

      public bool AreConnectionStringsProtected => CheckIfConnectionStringsProtected();

      public WebConfigConnectionStringDataStore(string applicationName, string webSiteName, Log.ILogger logger, string installationPath)
      {
         fileMap = new ExeConfigurationFileMap
         {
            ExeConfigFilename = Path.Combine(installationPath, "web.config")
         };

         this.applicationName = applicationName;
         this.webSiteName = webSiteName;
         this.logger = logger;
         this.installationPath = installationPath;
      }

      public Connections GetConnectionStrings()
      {
         return new Connections
         {
            LocalSqlServer = GetConnectionString(ConnectionStringType.Console),
            VaultConnectionString = GetConnectionStringOrDefault(ConnectionStringType.Website),
            SchedulerConnectionString = GetConnectionStringOrDefault(ConnectionStringType.Scheduler),
         };
      }


      public void SetConnectionStrings(bool useEncryption, Connections connectionStrings)
      {
         SetConnectionStrings(useEncryption,
            (ConnectionStringType.Console, connectionStrings.LocalSqlServer),
            (ConnectionStringType.Website, connectionStrings.VaultConnectionString),
            (ConnectionStringType.Scheduler, connectionStrings.SchedulerConnectionString));
      }
      /// <summary>
      /// Protection applies to the whole section, so this is one flag for all three strings. A
      /// missing file or any error gives false.
      /// </summary>
      private bool CheckIfConnectionStringsProtected()
      {
         try
         {
            var openWebConfiguration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            ConnectionStringsSection section = openWebConfiguration?.ConnectionStrings;

            return openWebConfiguration != null && openWebConfiguration.HasFile && section.SectionInformation.IsProtected;
         }
         catch (Exception exception)
         {
            logger?.LogError(exception);
         }

         return false;
      }

      private bool DoesWebConfigFileExists()
      {
         try
         {
            var openWebConfiguration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            return openWebConfiguration?.HasFile ?? false;
         }
         catch (Exception exception)
         {
            logger?.LogError(exception);
         }

         return false;
      }

      /// <summary>
      /// Returns null when the file is missing, holds no connection strings, lacks the named entry,
      /// or the value is empty.
      /// </summary>
      private string GetConnectionString(string name)
      {
         if (hasRsaProtectedConfigurationError)
         {
            return null;
         }
         try
         {
            var openWebConfiguration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            if (openWebConfiguration.HasFile && openWebConfiguration.ConnectionStrings.ConnectionStrings.Count > 0)
            {
               try
               {
                  var connectionString = openWebConfiguration.ConnectionStrings.ConnectionStrings[name]?.ConnectionString;

                  return string.IsNullOrEmpty(connectionString)
                     ? null
                     : connectionString;
               }
               catch
               {
                  return null;
               }
            }
         }
         catch (Exception exception)
         {
            // Only this inner exception type triggers a conversion; all other errors are just
            // logged.
            if (exception.InnerException is PlatformNotSupportedException)
            {
               if (hasTriedToConvertEncryptionError)
               {
                  hasRsaProtectedConfigurationError = true;
               }
               else
               {
                  // The flag is set before the recursive call, so the nested read cannot convert
                  // again. If that read fails the same way, it sets
                  // hasRsaProtectedConfigurationError and returns null, and the outer call returns
                  // that null.
                  AspNetRegiisUtils.UpdateConnectionStringEncryption(installationPath, logger);
                  hasTriedToConvertEncryptionError = true;

                  var retriedConnectionString = GetConnectionString(name);
                  logger?.LogError(exception);
                  return retriedConnectionString;
               }
            }

            logger?.LogError(exception);
         }

         return null;
      }

      private string GetConnectionString(ConnectionStringType connectionStringType)
      {
         // The enum description is the entry name in the connection-strings section.
         return GetConnectionString(connectionStringType.GetDescription());
      }

      private string GetConnectionStringOrDefault(ConnectionStringType connectionStringType)
      {
         // Empty values already come back as null, so an empty website entry also falls back; for
         // example, no website entry returns the console value.
         return GetConnectionString(connectionStringType) ?? GetConnectionString(ConnectionStringType.Console);
      }

      /// <summary>
      /// A missing web.config means nothing is written and no error is raised. An empty value
      /// removes its entry. Protection is set once, after all entries change. Exceptions are logged
      /// and not rethrown.
      /// </summary>
      private void SetConnectionStrings(bool useEncryption, params (ConnectionStringType connectionStringType, string connectionString)[] connectionStrings)
      {
         try
         {
            var openWebConfiguration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            if (!openWebConfiguration.HasFile)
            {
               return;
            }

            foreach (var (connectionStringType, connectionString) in connectionStrings)
            {
               if (string.IsNullOrEmpty(connectionString))
               {
                  openWebConfiguration.ConnectionStrings.ConnectionStrings.Remove(connectionStringType.GetDescription());
               }
               else
               {
                  OpenAndSetConnectionString(openWebConfiguration, connectionStringType, connectionString);
               }
            }

            SetEncryptionOption();

            openWebConfiguration.Save(ConfigurationSaveMode.Modified);

            void SetEncryptionOption()
            {
               if (useEncryption)
               {
                  var s = openWebConfiguration.ConnectionStrings.SectionInformation;

                  // Null selects the default protected configuration provider.
                  s.ProtectSection(null);
               }
               else
               {
                  openWebConfiguration.ConnectionStrings.SectionInformation.UnprotectSection();
               }
            }
         }
         catch (Exception exception)
         {
            logger.LogError(exception.ToString());
         }
      }

      /// <summary>
      /// Looks the entry up by its description, so a repeated type replaces its earlier value in
      /// place.
      /// </summary>
      internal static void OpenAndSetConnectionString(Configuration openWebConfiguration, ConnectionStringType connectionStringType,
         string connectionString)
      {
         var connectionStringSettings = new ConnectionStringSettings
         {
            ConnectionString = connectionString,
            Name = connectionStringType.GetDescription(),
            ProviderName = "System.Data.SqlClient"
         };

         // Replace the entry of the same name if the collection holds one, otherwise add it.
         var existingSettings = openWebConfiguration.ConnectionStrings.ConnectionStrings[connectionStringSettings.Name];
         var index = existingSettings != null ? openWebConfiguration.ConnectionStrings.ConnectionStrings.IndexOf(existingSettings) : -1;

         if (index >= 0)
         {
            // Assigning by index keeps the entry at its original position instead of appending a
            // duplicate name.
            openWebConfiguration.ConnectionStrings.ConnectionStrings[index] = connectionStringSettings;
         }
         else
         {
            openWebConfiguration.ConnectionStrings.ConnectionStrings.Add(connectionStringSettings);
         }
      }
   }
}
