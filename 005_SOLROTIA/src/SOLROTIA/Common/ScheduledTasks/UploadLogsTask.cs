/*
 * Scheduled task that uploads the log folder under the machine storage name and password. It runs
 * every 15 minutes when the reported log level is at or below Debug's value, and every hour
 * otherwise.
 */
using System;
using System.Globalization;
using SOLROTIA.Common.Threading;
using SOLROTIA.Config;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.ScheduledTasks
{
    public class UploadLogsTask : ScheduledTask
    {
        public UploadLogsTask(OperationCanceller oc) : base(oc)
        {
        }

        public override string Name
        {
            get { return "UploadLogsTask"; }
        }

        static TimeSpan HowOftenToUpload
        {
            get
            {
                if (LANVADEXLogger.LogLevelToReport <= (int) LogLevels.Debug)
                    return new TimeSpan(0, 15, 0);
                return new TimeSpan(1, 0, 0);
            }
        }

        /// <summary>
        /// Starting at the calendar's earliest date makes the first due time long past, so the
        /// first run happens at once.
        /// </summary>
        private DateTime lastRun = CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;

        public override DateTime GetNextRun()
        {
            return lastRun.Add(HowOftenToUpload);
        }

        public override bool Run()
        {
            LANVADEXLogger.Debug(LogKey.Program, "Uploading logs");
            UploadLogs.UploadAll(CurrentConfig.Instance.MachineStorageName.ToString(), CurrentConfig.Instance.MachinePassword,
                Paths.LogPath);
            // lastRun moves only after UploadAll returns; an exception leaves it unchanged and
            // passes to the caller.
            lastRun = DateTime.Now;
            return true;
        }
    }
}
