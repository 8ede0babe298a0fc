/*
 * Keeps a per-drive working size as a QWord under the Working registry subkey, named from the
 * drive's device name; nothing here locks or catches errors.
 */
using System;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.IO;
using Microsoft.Win32;

namespace SOLROTIA.Common.Drive.Size
{
    internal static class WorkingSizeCache
    {
        static readonly string SubKeyName = @"System\CurrentControlSet\Services\ggcfdrv\Parameters\Working";

        public static long GetValue(LifeboatDrive ld)
        {
            // Missing values default to 0 and negatives are clamped to 0; unlike the storage
            // cache, there is no check against drive size.
            return Math.Max(Convert.ToInt64(GetKey(true).GetValue(RegistryBookie.GetValueName(ld.Caption), 0)), 0);
        }

        public static void SetValue(LifeboatDrive ld, long value)
        {
            using (var key = GetKey(true))
            {
                key.SetValue(RegistryBookie.GetValueName(ld.Caption), value, RegistryValueKind.QWord);
            }
        }

        private static RegistryKey GetKey(bool writable)
        {
            return RegistryBookie.GetKey(SubKeyName, writable);
        }
    }
}
