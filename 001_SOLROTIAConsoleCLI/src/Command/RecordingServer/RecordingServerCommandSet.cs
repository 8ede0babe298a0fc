/*
 * Groups recording server commands under "recording", registering the uninstall command as its
 * only member.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.RecordingServer;

internal class RecordingServerCommandSet : CommandSet
{
    public RecordingServerCommandSet() : base("recording")
    {
        Add(new UninstallServerCommand());
    }
}
