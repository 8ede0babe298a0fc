/*
 * Implements the "importKey" console command, which loads encryption keys from a
 * password-protected file into an existing installation. The constructor maps command-line options
 * onto the shared Arguments object and sets Run to ImportKey. ImportKey first calls
 * ValidateOptions. That method checks the console password, resolves the installation path, asks
 * for confirmation when the database already holds app settings, requires EULA acceptance, and
 * checks the password and file arguments. Only after that does ImportKey build the set of keys to
 * import and hand it to the key manager. Validation failures, a null import result and an
 * UnauthorizedAccessException are logged, and the command ends without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.CLI.Command
{
    internal class ImportKeyCommand : SOLROTIACommand<EncryptionKeyArguments>
    {
        public ImportKeyCommand(LogHelper logHelper)
            : base("importKey", "Import encryption key for an existing SOLROTIA installation.", logHelper)
        {
            // The skip flags receive a non-null value only when present, so each becomes true only
            // if the flag is given, while quiet tests the same value with IsNullOrEmpty.
            SetOptions(new OptionSet
            {
                {
                    "f|file=", "File to import",
                    a => Arguments.FilePath = a
                },
                {
                    "pw|password=", "Password for your file to import",
                    a => Arguments.Password = a
                },
                {
                    "l|skipLoginKey", "Don't import the login key",
                    a => Arguments.SkipLoginKey = a != null
                },
                {
                    "t|skipTokenKey", "Don't import the token key",
                    a => Arguments.SkipTokenKey = a != null
                },
                {
                    "p|skipPasswordKey", "Don't import the password key",
                    a => Arguments.SkipPasswordKey = a != null
                },
                {
                    "a|skipAttachmentKey", "Don't import the attachment key",
                    a => Arguments.SkipAttachmentKey = a != null
                },
                {
                    "s|skipSPKey", "Don't import the security provider key",
                    a => Arguments.SkipSecurityProviderKey = a != null
                },
                {
                    "q|quiet", "Suppress all confirmation message",
                    a => Arguments.Quiet = !String.IsNullOrEmpty(a)
                }
            });

            Run = ImportKey;
        }

        private void ImportKey(IEnumerable<string> enumerable)
        {
            if (!ValidateOptions())
            {
                return;
            }

            // The path is resolved again after validation, and a null result ends the command here
            // with no message of its own.
            string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
            if (solrotiaFullPath == null)
            {
                return;
            }

            try
            {
                // Each requested key is the inverse of its skip flag, so with no skip flags all
                // five keys are imported; passing only -t sets TokenStorageKey false and leaves
                // the other four true.
                var exportinfo = new EncryptionKeysExportInfo
                {
                    AttachmentStorageKey = !Arguments.SkipAttachmentKey,
                    LoginKey = !Arguments.SkipLoginKey,
                    PasswordStorageKey = !Arguments.SkipPasswordKey,
                    SecurityProviderConfiguration = !Arguments.SkipSecurityProviderKey,
                    TokenStorageKey = !Arguments.SkipTokenKey
                };
                var config = EncryptionConfigManager.ImportKeysFromFile(solrotiaFullPath, Arguments.FilePath, Arguments.Password, exportinfo, true);
                // A null configuration from the import is reported as a wrong file password.
                if (config == null)
                {
                    LogHelper.LogError("Unable to import key. Invalid password.");
                    return;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Only this exception type is caught, so any other failure from the import leaves
                // the method.
                LogHelper.LogError("Unable to read file : " + Arguments.FilePath);
                return;
            }

            LogHelper.LogInfo("Keys imported");
        }

        private bool ValidateOptions()
        {
            if (!ValidateConsolePassword())
            {
                return false;
            }

            string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
            if (solrotiaFullPath == null)
            {
                return false;
            }

            // The adapter uses the current instance's console connection string and serves only to
            // detect existing encrypted data.
            IDatabaseAdapter adapter = DatabaseAdapterFactory.GetDatabaseAdapter(this.CurrentInstanceInformation.ConsoleConnectionString);


            // Because of short-circuiting, quiet mode skips both the database query and the
            // prompt, and a declined prompt stops the command.
            if (!Arguments.Quiet && adapter.HasAppSettings() && !Confirm("The SOLROTIA installation you have targeted contains encrypted data." + Environment.NewLine +
                        "If you import a key that cannot decrypt this data your data will be lost and the SOLROTIA server will be unstable." + Environment.NewLine +
                        "Are you sure you want to import your new encryption key ?"))
            {
                return false;
            }


            if (!EnsureAcceptEula())
            {
                return false;
            }

            // These argument checks run after the confirmation and EULA prompts, so a missing
            // password or file is reported only once both have passed.
            if (string.IsNullOrWhiteSpace(Arguments.Password))
            {
                LogHelper.LogError("Password cannot be empty.");
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.FilePath))
            {
                LogHelper.LogError("File cannot be empty.");
                return false;
            }

            // File.Exists also returns false when the path cannot be accessed, so that case is
            // reported here as a missing file.
            if (!File.Exists(Arguments.FilePath))
            {
                LogHelper.LogError("File doesn't exists");
                return false;
            }

            return true;
        }
    }
}
