/*
 * Picks the default encryption-config secure mode from the operating system the process runs on at
 * each read: AsmKey on Windows and Custom elsewhere.
 */
using System.Runtime.InteropServices;
using EncryptionConfigSecureMode = Daldevel.Server.EncryptionConfiguration.Enums.EncryptionConfigSecureMode;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public static class EncryptionConfigSecureModeHelper
    {
        public static EncryptionConfigSecureMode DefaultMode => RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                    ? EncryptionConfigSecureMode.AsmKey
                    : EncryptionConfigSecureMode.Custom;
    }
}
