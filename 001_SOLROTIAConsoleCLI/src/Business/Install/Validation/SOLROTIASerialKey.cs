/*
 * Validates the serial key by delegating the check to the registration manager, and logs a
 * resource message when the key is rejected.
 */
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.CLI.Business.Install.Validation
{
    /// <summary>
    /// Checks the serial key format for a Daldevel Server licence; it assumes RequiredArguments
    /// has already rejected an empty key.
    /// </summary>
    class SOLROTIASerialKey
    {
        public SOLROTIASerialKey(ILogger logger, InstallArguments installArguments)
        {
            this.Logger = logger;
            this.Arguments = installArguments;
        }
       protected InstallArguments Arguments { get; }

        private ILogger Logger { get; }

        /// <summary>
        /// Returns true without logging when the key passes; otherwise it logs the error, and the
        /// false result stops InstallValidation.
        /// </summary>
        public bool Validate()
        {
            if (IsValidSerial(this.Arguments.SOLROTIAServerSerialKey))
            {
                return true;
            }

            this.Logger.LogError(MsgResources.TheSerialNumberIsInvalid);
            return false;
        }

        /// <summary>
        /// The result comes entirely from BrarovanRegistrationManager.IsDaldevelServer.
        /// </summary>
        private static bool IsValidSerial(string serial)
        {
            return BrarovanRegistrationManager.IsDaldevelServer(serial);
        }
    }
}
