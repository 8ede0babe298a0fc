/*
 * Defines the generate-kit command. Its options fill a GenerateRecoveryKitArguments object.
 * Running it builds a configuration from those arguments and the logger, checks the console
 * password, then runs the recovery kit action and turns its result into an exit code.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Cli.Parser;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.RecoveryKit
{
    internal class GenerateRecoveryKitCommand : SOLROTIACommand<GenerateRecoveryKitArguments>
    {
        public GenerateRecoveryKitCommand() : base("generate-kit", "Generate recovery kit")
        {
            var options = new ArgumentOptionSet<GenerateRecoveryKitArguments>
            {
                { x => x.RecoveryKitPath, a => Arguments.RecoveryKitPath = a },
                { x => x.EncryptionKeysPassword, a => Arguments.EncryptionKeysPassword = a },
                {
                    x => x.RecoveryKitResponseTypeIncludePassword,
                    a => Arguments.RecoveryKitResponseTypeIncludePassword = !string.IsNullOrEmpty(a)
                },
                { x => x.AzureTenantID, a => Arguments.AzureTenantID = a },
                { x => x.AzureClientID, a => Arguments.AzureClientID = a },
                { x => x.AzureClientSecret, a => Arguments.AzureClientSecret = a },
                { x => x.AzureKeyVaultUri, a => Arguments.AzureKeyVaultUri = a },
                { x => x.RecoveryKitSaveLocation, a => Arguments.RecoveryKitSaveLocation = a }
            };

            // Appends these command-specific options after the common ones that SetOptions builds.
            SetOptions(options);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            GenerateRecoveryKitConfiguration configuration = new GenerateRecoveryKitConfiguration(Arguments, Logger);
            ValidateConsolePassword(configuration);
            // True from Execute gives exit code 0, and false gives 1.
            return new GenerateRecoveryKitAction(configuration).Execute() ? 0 : 1;
        }
    }
}
