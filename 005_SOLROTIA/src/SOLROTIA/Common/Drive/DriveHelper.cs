using System;
using System.Linq;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.Threading;
using SOLROTIA.FileSystem;
using SOLROTIA.IO;
using SOLROTIA.Logging;

namespace SOLROTIA.Common.Drive
{
    public static class DriveHelper
    {
        /// <summary>
        /// Fractions of drive capacity. For example, 0.2 of a 100 GiB drive is 20 GiB.
        /// </summary>
        public const double SafetyBuffer = 0.15;
        public const double EraseAheadBuffer = 0.2;
        public const double StorageBuffer = 0.3;

        public const long EraseAheadWaitSizeThresholdBytes = 21474836480; // twenty gb
        
        public const int AllowedWarningHours = 6;

        /// <summary>
        /// 5 * 1073741824 bytes, i.e. 5 GiB.
        /// </summary>
        const long BytesOf5GB = 5368709120;
        internal static long GetBackupBuffer()
        {
            return BytesOf5GB;
        }

        internal static bool HasRequiredStorageBuffer(LifeboatDrive ld)
        {
            // A zero Size would give a zero buffer that any free space meets, so such drives never
            // qualify.
            if (ld.Size == 0)
            {
                return false;
            }

            // Drives under 10 GiB need free space equal to their whole capacity.
            var storageBufferSize = GetStorageBufferSize(ld.Size);
            return storageBufferSize <= ld.FreeSpaceReal;
        }

        internal static long OutgoingSize(LifeboatDrive ld, Guid machineStorageName, OperationCanceller oc)
        {
            string outgoing = 
                $"{ld.Caption}{new BackupDirs(machineStorageName).LocalOutgoing}";
            return Directory.GetDirSize(new DirectoryInfo(outgoing),
                () => oc.IsCancellationPending,
                () => EngineState.PerfWait(111, "GetDir size", oc));
        }


        /// <summary>
        /// Deletes every file in the outgoing folder whose name does not end in ".Jacket"
        /// (case-sensitive). A failed delete is logged and skipped, but it is still counted.
        /// </summary>
        internal static void CleanOutJunkInOutgoing(LifeboatDrive ld, Guid machineStorageName, OperationCanceller oc)
        {
            int count = 0;
            string outgoing = $"{ld.Caption}{new BackupDirs(machineStorageName).LocalOutgoing}";
            var names = new System.Text.StringBuilder ();
            foreach(var file in Directory.GetFiles(outgoing))
            {
                if (!file.EndsWith(".Jacket"))
                {
                    count++;
                    // Names are collected only until the text reaches 500 characters, so the last
                    // name added can push it past that.
                    if(names.Length < 500)
                    {
                        names.Append (file);
                    }
                    try{File.Delete (file);}
                    catch(Exception ex)
                    {
                        DLBLogger.Error(LogKey.Backup, "Error deleting junk from outgoing dir " + file, ex);
                    }
                }
            }
            // Logged even when nothing was deleted.
            DLBLogger.Warn(LogKey.Backup, $"Junk in outgoing Files: {count} names: {names.ToString()}");
        }

        /// <summary>
        /// Returns the expected erase ahead amount to meet minimum business requirements
        /// </summary>
        /// <param name="capacity">Size of the drive</param>
        /// <remarks>
        /// Based on drive size, minimum of 10GB (only really needed for floppy)
        /// </remarks>
        internal static long GetEraseAheadBufferSize(long capacity)
        {
            const long tenGb = (10 * 1073741824L);

            // Example: 100 GiB gives 20 GiB, and a 5 GiB drive gives its full 5 GiB.
            if (capacity < tenGb)
                return capacity;

            return Convert.ToInt64(Math.Truncate(EraseAheadBuffer * capacity));
        }

        /// <summary>
        /// Returns the expected free storage amount to meet minimum business requirements
        /// </summary>
        /// <param name="capacity">Size of the drive</param>
        /// <remarks>
        /// Based on drive size, minimum of 10GB (only really needed for floppy)
        /// </remarks>
        internal static long GetStorageBufferSize(long capacity)
        {
            const long tenGb = (10 * 1073741824L);

            // Example: 100 GiB gives 30 GiB. Below 10 GiB the whole capacity is required.
            if (capacity < tenGb)
                return capacity;

            return Convert.ToInt64(Math.Truncate(StorageBuffer * capacity));
        }

    }
}
