/*
 * Groups five Daldevel Gateway commands under the "gateway" verb: install, uninstall, update, edit
 * and side-by-side install, so the parser can dispatch each subcommand by name.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.DaldevelGateway
{
    class DaldevelGatewayCommandSet : CommandSet
    {
        public DaldevelGatewayCommandSet() : base("gateway")
        {
            Add(new InstallDaldevelGatewayCommand());
            Add(new UninstallDaldevelGatewayCommand());
            Add(new UpdateDaldevelGatewayCommand());
            Add(new EditDaldevelGatewayCommand());
            Add(new InstallSideBySideDaldevelGatewayCommand());
        }
    }
}
