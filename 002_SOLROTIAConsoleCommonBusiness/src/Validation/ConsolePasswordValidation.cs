/*
 * Decides whether a typed console password is accepted, using password settings read from the
 * database with the given encryption configuration. When a password is set, the input is checked
 * against the stored hash. When none is set, or it has been turned off, the result is Disabled.
 * Missing settings count as an invalid password.
 */
using System;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.Common.Business.Validation
{
    public class ConsolePasswordValidation
    {
        private readonly IDatabaseAdapter databaseAdapter;
        private readonly EncryptionConfig encryptionConfig;

        public ConsolePasswordValidation(IDatabaseAdapter databaseAdapter, EncryptionConfig encryptionConfig)
        {
            this.databaseAdapter = databaseAdapter ?? throw new ArgumentNullException(nameof(databaseAdapter));
            this.encryptionConfig = encryptionConfig ?? throw new ArgumentNullException(nameof(encryptionConfig));
        }

        /// <summary>
        /// The settings are read from the database on every call, so a change there applies to the
        /// next check. A state not handled in the switch throws NotImplementedException instead of
        /// returning a result.
        /// </summary>
        public ConsolePasswordValidationResult Validate(string password)
        {
            var passwordConfig = GetPasswordConfig();
            if (passwordConfig == null)
            {
                return ConsolePasswordValidationResult.PasswordInvalid;
            }

            switch (passwordConfig.PasswordState)
            {
                case SOLROTIAConsolePasswordState.Initialized:
                    return ValidatePassword(passwordConfig.PasswordSaved, password);

                case SOLROTIAConsolePasswordState.Uninitialized:
                case SOLROTIAConsolePasswordState.PasswordDisabled:
                    return ConsolePasswordValidationResult.Disabled;

                default:
                    throw new NotImplementedException($"Unimplemented state: {passwordConfig.PasswordState}");
            }
        }

        private ConsolePassword? GetPasswordConfig()
        {
            return databaseAdapter.GetSOLROTIAConsolePassword(encryptionConfig);
        }


        private ConsolePasswordValidationResult ValidatePassword(string passwordHash, string password)
        {
            // Empty and whitespace-only input is refused before the hash is checked.
            if (string.IsNullOrWhiteSpace(password))
            {
                return ConsolePasswordValidationResult.PasswordInvalid;
            }

            // Any mismatch with the stored hash gives PasswordInvalid, the same result as blank
            // input, so callers cannot tell the two apart.
            if (!UnsafeAdvancedEncryptionManager.VerifyHashedPassword(passwordHash, password))
            {
                return ConsolePasswordValidationResult.PasswordInvalid;
            }

            return ConsolePasswordValidationResult.PasswordValid;
        }
    }
}
