/*
 * Adds a pass phrase, held as a SecureString, and a Quiet flag to the shared arguments.
 */
using System;
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.SecurityProvider
{
    class ConfigurePassPhraseArguments : SOLROTIACommandArguments
    {
        public System.Security.SecureString PassPhrase { get; set; }
        public bool Quiet { get; set; }
    }
}
