using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Common.Computer;

namespace SOLROTIA.Common.Drive
{
    /// <summary>
    /// Interactions with user's designated tertiary drive
    /// </summary>
    public static class StorageDrive
    {
        /// <summary>
        /// True when at least one usable drive keeps the storage buffer free.
        /// </summary>
        public static bool AllowStorage()
        {
            return !string.IsNullOrEmpty(GetBest());
        }

        /// <summary>
        /// Positive means free space falls short of the erase-ahead buffer. A 100 GiB drive with 15
        /// GiB free gives 5 GiB.
        /// </summary>
        public static long BytesOverEraseAheadBuffer(ILifeboatDrive ld)
        {
            return DriveHelper.GetEraseAheadBufferSize(ld.Size) - ld.FreeSpaceReal;
        }

        public static string GetBest()
        {
            string bestDrive = "";
            List<LifeboatDrive> drives = LocalMachine.UsableDrives;

            // Only consider drives *with* enough storage space
            drives = drives.FindAll(DriveHelper.HasRequiredStorageBuffer);

            // find the one with most FreeSpace
            drives = drives.OrderByDescending(disk => disk.FreeSpaceReal).ToList();

            if (drives.Count > 0)
            {
                // Storage should be on an internal drive and not on the System Recovery partition
                LifeboatDrive ld = drives.FirstOrDefault(disk => disk.IsInternalDrive && !disk.IsSystemRecoveryDrive);

                // Falls back to the drive with the most free space when no internal non-recovery
                // drive qualifies. Returns an empty string when no drive qualifies.
                bestDrive = ld != null ? ld.Caption : drives[0].Caption;
            }

            return bestDrive;
        }
    }
}
