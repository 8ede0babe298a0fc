/*
 * Holds the shared state of one install run: the parsed arguments, the logger, and a start stamp
 * that is handed to the temporary folder configuration, whose root also holds the log file.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Install
{
    class InstallConfiguration : IActionConfiguration
    {
        public InstallConfiguration()
        {
            // The format is year-month-day-hour-minute, so two runs started in the same minute get
            // the same stamp.
            this.StartDateTimeStamp = DateTime.Now.ToString("yyyy-MM-dd-HH-mm");
            this.TempFolder = new TempFolderConfiguration(this.StartDateTimeStamp);
        }

        public static string AppDataFolder => "App_Data";

        public InstallArguments InstallArguments { get; set; }

        public string LogFileName => FileUtils.Combine(this.TempFolder.TempRootServerDirectory, "log.txt");

        public ILogger Logger { get; set; }

        public string StartDateTimeStamp { get; }

        public TempFolderConfiguration TempFolder { get; }
    }
}
