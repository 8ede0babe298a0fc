/*
 * Implements the exportKey command, which writes selected encryption keys from an installation to
 * a password-protected file. The constructor registers the options and sets ExtractKey as the run
 * action, so the option callbacks have already filled Arguments when ExtractKey starts. ExtractKey
 * first runs ValidateOptions, which checks the console password, EULA acceptance and the root
 * folder. It then turns the skip switches into an export selection and reports the full path of
 * the written file.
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
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.CLI.Command
{
    internal class ExportKeyCommand : SOLROTIACommand<EncryptionKeyArguments>
    {

        public ExportKeyCommand(LogHelper logHelper)
            :base("exportKey", "Export encryption key from existing SOLROTIA installation.", logHelper)

        {
            // Each skip option is a switch whose Arguments flag becomes true when the parser hands
            // its callback a non-null value.
            SetOptions(new OptionSet
            {
                {
                    "pw|password=", "Password for your export keys file",
                    a => Arguments.Password = a
                },
                {
                    "f|file=", "Exported keys file path",
                    a => Arguments.FilePath = a
                },
                {
                    "l|skipLoginKey", "Don't export the login key",
                    a => Arguments.SkipLoginKey = a != null
                },
                {
                    "t|skipTokenKey", "Don't export the token key",
                    a => Arguments.SkipTokenKey = a != null
                },
                {
                    "p|skipPasswordKey", "Don't export the password key",
                    a => Arguments.SkipPasswordKey = a != null
                },
                {
                    "a|skipAttachmentKey", "Don't export the attachment key",
                    a => Arguments.SkipAttachmentKey= a != null
                },
                {
                    "s|skipSPKey", "Don't export the security provider key",
                    a => Arguments.SkipSecurityProviderKey = a != null
                }
            });


            Run = ExtractKey;
        }

        private void ExtractKey(IEnumerable<string> enumerable)
        {
            if (!ValidateOptions())
            {
                return;
            }

            // Resolved again after ValidateOptions; a null result here ends the command without
            // writing anything.
            string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
            if (solrotiaFullPath == null)
            {
                return;
            }

            // Without a file option, the keys go to EncryptionKeys.bin relative to the current
            // directory, which FileInfo later expands for the message.
            string path = string.IsNullOrWhiteSpace(Arguments.FilePath) ? "EncryptionKeys.bin" : Arguments.FilePath;

            try
            {
                // Skip flags are inverted into include flags, so with only -l given, every key
                // except the login key is exported.
                var exportinfo = new EncryptionKeysExportInfo
                {
                    AttachmentStorageKey = !Arguments.SkipAttachmentKey,
                    LoginKey = !Arguments.SkipLoginKey,
                    PasswordStorageKey = !Arguments.SkipPasswordKey,
                    SecurityProviderConfiguration = !Arguments.SkipSecurityProviderKey,
                    TokenStorageKey = !Arguments.SkipTokenKey
                };
                EncryptionConfigManager.ExportKeysToFile(solrotiaFullPath, path, Arguments.Password, exportinfo);
            }
            catch (UnauthorizedAccessException)
            {
                LogHelper.LogError("Unable to write file : " + Arguments.FilePath);
                return;
            }

            FileInfo info = new FileInfo(path);

            LogHelper.LogInfo("Keys exported in " + info.FullName);
        }

        /// <summary>
        /// The checks run in this order and stop at the first failure: console password, EULA, a
        /// non-blank export password, a resolvable root folder, and an encryption config file in
        /// that folder.
        /// </summary>
        private bool ValidateOptions()
        {
            if (!ValidateConsolePassword())
            {
                return false;
            }

            if (!EnsureAcceptEula())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(Arguments.Password))
            {
                LogHelper.LogError("Password cannot be empty.");
                return false;
            }

            string solrotiaFullPath = Arguments.GetSolrotiaFullPath();
            if (solrotiaFullPath == null)
            {
                return false;
            }

            if (!EncryptionConfigManager.EncryptionFileExist(solrotiaFullPath))
            {
                LogHelper.LogError("Invalid SOLROTIA root folder");
                return false;
            }

            return true;
        }
    }
}
