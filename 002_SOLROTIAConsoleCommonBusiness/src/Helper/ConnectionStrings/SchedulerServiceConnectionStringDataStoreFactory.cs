/*
 * Chooses a scheduler connection string store from the file version of the scheduler executable.
 * When VersionHelper.IsNetCore accepts the version, the store uses a JSON file in the executable's
 * directory. Otherwise it uses the executable's .config file. Any exception, such as
 * GetVersionInfo failing on a missing file, is logged and null is returned, so callers must handle
 * null.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using System.IO;
using System.Diagnostics;
using System;
using SOLROTIA.Console.Common.Extensions;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
   public static class SchedulerServiceConnectionStringDataStoreFactory
   {
      public static ISchedulerServiceConnectionStringDataStore Get(string schedulerPath, ILogger logger)
      {
         try
         {
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(schedulerPath);

            if (VersionHelper.IsNetCore(fileVersionInfo.FileVersion))
            {
               string appSettingsFilename = string.Empty;

               if (fileVersionInfo.IsDebug) // If we are in debug mode, the expected appsettings file should be secrets.json
               {
                  appSettingsFilename = Path.Combine(Path.GetDirectoryName(schedulerPath), "secrets.json");
               }
               else
               {
                  appSettingsFilename = Path.Combine(Path.GetDirectoryName(schedulerPath), "appsettings.json");
               }

               return new AppSettingsSchedulerServiceConnectionStringDataStore(new AppSettingsConnectionStringDataStore(appSettingsFilename, logger));
            }
            else
            {
               return new AppConfigSchedulerServiceConnectionStringDataStore(schedulerPath, logger);
            }
         }
         catch (Exception exception)
         {
            logger.LogError(exception);
         }

         return null;
      }
   }
}
