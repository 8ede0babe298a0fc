/*
 * Stores a per-drive 64-bit size adjustment in the registry under the SizeAdjustments subkey,
 * keyed by the device name that RegistryBookie derives from the drive caption.
 */
using Microsoft.Win32;
using SOLROTIA.Common.Computer;
using SOLROTIA.Common.IO;

namespace SOLROTIA.Common.Drive.Size
{
    internal static class DriverSizeHelper
    {

        static readonly string SubKeyName = string.Format(@"System\CurrentControlSet\Services\ggcfdrv\Parameters\SizeAdjustments");

        public static void SetValue(LifeboatDrive ld, long value)
        {
            using (var key = GetKey(true))
            {
                // Written as a QWord so the full long range fits.
                key.SetValue(RegistryBookie.GetValueName(ld.Caption), value, RegistryValueKind.QWord);
            }
        }

        private static RegistryKey GetKey(bool writable)
        {
            return RegistryBookie.GetKey(SubKeyName, writable);
        }
    }
}
