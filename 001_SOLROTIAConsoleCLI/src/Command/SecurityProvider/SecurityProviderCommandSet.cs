/*
 * Groups the security provider commands under the secProvider name. It holds only the passphrase
 * command.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.SecurityProvider
{
    internal class SecurityProviderCommandSet : CommandSet
    {
        public SecurityProviderCommandSet() : base("secProvider")
        {
            Add(new ConfigurePassPhraseCommand());
        }
    }
}
