/*
 * Install-time check of the server serial key: it passes when the existing database already has
 * app settings, when no serial is given, or when the registration manager accepts it; otherwise it
 * logs an error and fails.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Validation
{
    internal class SOLROTIASerialKey : BaseValidation
    {
        public SOLROTIASerialKey(InstallConfiguration configuration) : base(configuration)
        {
        }

        public override bool Validate()
        {
            if (Configuration.ExistingDatabaseHasAppSettings)
            {
                return true;
            }

            if (!IsValidSerial(Arguments.SOLROTIAServerSerialKey))
            {
                LogError(MsgResources.TheSerialNumberIsInvalid);
                return false;
            }

            return true;
        }

        private static bool IsValidSerial(string serial)
        {
            // Blank input counts as valid: "" or "  " returns true without the registration check.
            return string.IsNullOrWhiteSpace(serial) || BrarovanRegistrationManager.IsDaldevelServer(serial);
        }
    }
}
