/*
 * Groups the export, import and regenerate key commands under the "keys" command set.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.Server.Keys
{
    internal class KeysCommandSet : CommandSet
    {
        public KeysCommandSet()
            :base("keys")
        {
            Add(new ExportKeyCommand());
            Add(new ImportKeyCommand());
            Add(new RegenerateKeyCommand());
        }
    }
}
