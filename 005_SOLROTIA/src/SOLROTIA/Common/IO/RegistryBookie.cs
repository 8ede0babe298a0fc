/*
 * Opens or creates subkeys under HKEY_LOCAL_MACHINE with a short retry, and turns a drive caption
 * into the device-name token that the size caches use as a registry value name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using SOLROTIA.Logging;
using Microsoft.Win32;

namespace SOLROTIA.Common.IO
{
    class RegistryBookie
    {
        public static RegistryKey GetKey(string subKeyName, bool writable)
        {
            RegistryKey key = null;

            // Up to three tries, 100 ms apart. IOException is swallowed and retried, other
            // exceptions propagate, and null is returned if every try fails.
            for (int i = 0; i < 3; i++)
            {
                try
                {   
                    // A missing subkey is created with read/write access on the first try that
                    // succeeds.
                    key = Registry.LocalMachine.OpenSubKey(subKeyName, writable) ?? 
                        Registry.LocalMachine.CreateSubKey(subKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                catch (System.IO.IOException)
                {}

                if (key != null)
                    break;

                Thread.Sleep(100); 
            }

            return key;
        }

        [DllImport("kernel32", CharSet = CharSet.Auto)]
        static extern int QueryDosDevice([MarshalAs(UnmanagedType.LPWStr)] string lpDeviceName, StringBuilder lpTargetPath, uint max);
        public static string GetValueName(string driveLetter)
        {
            try
            {
                var sb = new StringBuilder(1024);
                int result = QueryDosDevice(NormalizeDriveLetter(driveLetter), sb, 1024);
                // Keeps the text after the last backslash of the device path, so C: mapped to
                // \Device\HarddiskVolume2 gives HarddiskVolume2; with no backslash, the whole
                // string is kept.
                return sb.ToString().Substring(sb.ToString().LastIndexOf('\\')+1);
            }
            catch (Exception ex)
            {
                DLBLogger.Error(LogKey.Backup, "Error getting value from RegistryBookie", ex);
                throw ex;
            }
        }

        static string NormalizeDriveLetter(string driveLetter)
        {
            // Reduces a caption to its drive form, e.g. "d:\" becomes "D:", which is the form
            // QueryDosDevice takes.
            if (driveLetter.Length < 2)
                return driveLetter.ToUpper();

            return driveLetter.Substring(0,2).ToUpper();
        }
    }
}
