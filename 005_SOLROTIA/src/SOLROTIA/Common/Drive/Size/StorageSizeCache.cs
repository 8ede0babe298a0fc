/*
 * Caches a per-drive storage size as a QWord registry value under the Storage subkey, named after
 * the drive's device name. Reads and writes share one lock, so within this process a read never
 * overlaps a write, and a read falls back to 0 for anything unusable.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.IO;
using SOLROTIA.Logging;
using Microsoft.Win32;

namespace SOLROTIA.Common.Drive.Size
{
    internal static class StorageSizeCache
    {
        static readonly string SubKeyName = @"System\CurrentControlSet\Services\ggcfdrv\Parameters\Storage";

        private static Object syncroot = new Object();

        public static long GetValue(LifeboatDrive ld)
        {
            lock (syncroot)
            {
                long value = 0;

                try
                {
                    using (RegistryKey key = GetKey(true))
                    {
                        if (key != null)
                        {
                            string name = RegistryBookie.GetValueName(ld.Caption);
                            if (!string.IsNullOrEmpty(name))
                            {
                                // A missing value reads as the default 0, and a negative one is
                                // clamped to 0.
                                value = Math.Max(Convert.ToInt64(key.GetValue(name, 0)), 0);
                            }
                        }
                    }

                    // A cached size larger than the drive itself is treated as stale: with Size
                    // 500 GB and a stored 600 GB, 0 is returned.
                    if(value > ld.Size)
                        value = 0;
                }
                catch (Exception ex)
                {
                    // Errors are logged, not thrown, so callers get a number instead of an
                    // exception.
                    DLBLogger.Error(LogKey.Backup, "Error getting storage size from cache", ex);
                }

                return value;
            }
        }

        public static void SetValue(LifeboatDrive drive, long value)
        {
            lock(syncroot) 
            { 
                using (RegistryKey key = GetKey(true))
                {
                    key.SetValue(RegistryBookie.GetValueName(drive.Caption), value, RegistryValueKind.QWord);
                }
            }
        }

        private static RegistryKey GetKey(bool writable)
        {
            return RegistryBookie.GetKey(SubKeyName, writable);
        }
    }
}
